namespace SearchGTAVScripts
{
    /// <summary>
    /// One native function read from the natives header: its name, its parameter types (null
    /// when it takes none) and its hash.
    /// </summary>
    public class NativeInfo
    {
        public string Name { get; private set; }

        public string[] Params { get; private set; }

        public string Hash { get; private set; }

        public NativeInfo(string ns, string returnType, string name, string[] parameters, string hash)
        {
            Name = name;
            Params = parameters;
            Hash = hash;
        }
    }
}

/*
 * Shows a fixed-size tool window, kept out of the taskbar, whose single bold label fills it and is
 * centred. StartPosition is Manual, so its place comes only from the owner's Form1_Move, called on
 * Load.
 */
using System;
using System.Windows.Forms;

namespace SearchGTAVScripts
{
    public class ThanksForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;

        public ThanksForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owner must be a Form1. A null owner ends in a NullReferenceException, and any other form
        /// in an InvalidCastException.
        /// </summary>
        private void ThanksForm_Load(object sender, EventArgs e)
        {
            // Opens centred over the main window, the same way Form1_Move keeps it there.
            ((Form1)Owner).Form1_Move(Owner, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(284, 81);
            this.label1.TabIndex = 0;
            this.label1.Text = "Thank you for your support!";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ThanksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 81);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ThanksForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Thanks!";
            this.Load += new System.EventHandler(this.ThanksForm_Load);
            this.ResumeLayout(false);

        }
    }
}

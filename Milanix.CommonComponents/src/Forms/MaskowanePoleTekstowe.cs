/*
 * Masked text box that, outside the designer, selects all its text on each focus when a flag is on
 * (the default) and clears the selection when it is off. Its prompt character starts as a space,
 * set in InitializeComponent and declared as the designer default.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Milanix.CommonComponents.Forms
{
    public class MaskowanePoleTekstowe : MaskedTextBox
    {
        /// <summary>
        /// Backs ZaznaczNaWejsciu; its initial true must match the DefaultValue(true) on that
        /// property.
        /// </summary>
        private bool zaznaczNaWejsciu = true;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public MaskowanePoleTekstowe()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Skipped in design mode so focusing the control on the designer surface leaves its
            // selection alone.
            if (!this.DesignMode)
            {
                if (zaznaczNaWejsciu)
                {
                    this.SelectAll();
                }
                else
                {
                    this.DeselectAll();
                }
            }
        }
        /// <summary>
        /// Redeclared only to attach a space as default, matching the value set in
        /// InitializeComponent, so the designer treats a space prompt as unchanged.
        /// </summary>
        [DefaultValue(' ')]
        [Description("Określa domyślny znak separatora.")]
        public new char PromptChar
        {
            get
            {
                return base.PromptChar;
            }

            set
            {
                base.PromptChar = value;
            }
        }

        [DefaultValue(true)]
        [Description("Określa czy tekst pola ma zostać zaznaczony na wejściu.")]
        public bool ZaznaczNaWejsciu
        {
            get
            {
                return zaznaczNaWejsciu;
            }

            set
            {
                zaznaczNaWejsciu = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            PromptChar = ' ';
            this.ResumeLayout(false);
        }
    }
}

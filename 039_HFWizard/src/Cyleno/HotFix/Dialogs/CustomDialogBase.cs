using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Controls;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// Base of every hotfix wizard page: a title and a description, the shared properties, and a
    /// scale for the page's own controls. Pages from dialog assemblies derive from it and override
    /// CheckDialog or IsSkipped.
    /// </summary>
    public class CustomDialogBase : WizardPage, ICustomDialog
    {
        private string m_title = string.Empty;
        private string m_description = string.Empty;
        private float m_scale = 1F;

        protected Dictionary<string, string> Properties { get; private set; }
        protected DialogManager Manager { get; private set; }

        public CustomDialogBase()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.Control;
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value ?? string.Empty; Invalidate(); }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>
        /// Scales the page's controls by the factor the form was scaled by.
        /// </summary>
        public float UIScale
        {
            get { return m_scale; }
            set
            {
                foreach (Control control in Controls)
                {
                    control.Scale(new SizeF(value / m_scale, value / m_scale));
                }
                m_scale = value;
            }
        }

        public virtual void SetDialogData(Dictionary<string, string> properties, DialogManager manager)
        {
            Properties = properties;
            Manager = manager;
        }

        public virtual bool CheckDialog()
        {
            return true;
        }

        public virtual bool IsSkipped
        {
            get { return false; }
        }
    }
}

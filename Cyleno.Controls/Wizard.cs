using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Controls
{
    /// <summary>
    /// A page wizard: the pages fill the top of panelWizard, a separator line (groupBox1) and the
    /// Back, Next and Cancel buttons sit below them. Switching pages raises BeforeSwitchPages,
    /// whose handler may cancel the switch or change the target, then AfterSwitchPages. On a
    /// Finish page the Cancel button reads Finish; it closes the form that holds the wizard.
    /// </summary>
    public class Wizard : UserControl
    {
        public class BeforeSwitchPagesEventArgs : EventArgs
        {
            public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                OldIndex = oldIndex;
                NewIndex = newIndex;
            }

            public int OldIndex { get; private set; }
            public int NewIndex { get; set; }
            public bool Cancel { get; set; }
        }

        public class AfterSwitchPagesEventArgs : EventArgs
        {
            public AfterSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                OldIndex = oldIndex;
                NewIndex = newIndex;
            }

            public int OldIndex { get; private set; }
            public int NewIndex { get; private set; }
        }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event AfterSwitchPagesEventHandler AfterSwitchPages;

        private const int ButtonsHeight = 48;

        private readonly Panel panelWizard = new Panel();
        private readonly GroupBox groupBox1 = new GroupBox();
        private readonly Button buttonBack = new Button();
        private readonly Button buttonNext = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly WizardPagesCollection m_pages;
        private int m_selectedIndex = -1;

        public Wizard()
        {
            m_pages = CreatePages();
            Dock = DockStyle.Fill;

            panelWizard.Name = "panelWizard";
            panelWizard.Dock = DockStyle.Fill;
            groupBox1.Name = "groupBox1";
            groupBox1.Height = 2;
            buttonBack.Name = "buttonBack";
            buttonBack.Text = "< &Back";
            buttonBack.Click += (s, e) => Back();
            buttonNext.Name = "buttonNext";
            buttonNext.Text = "&Next >";
            buttonNext.Click += (s, e) => Next();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += (s, e) => OnCancel();
            foreach (Button button in new[] { buttonBack, buttonNext, buttonCancel })
            {
                button.Size = new Size(75, 23);
            }
            panelWizard.Controls.AddRange(new Control[] { groupBox1, buttonBack, buttonNext, buttonCancel });
            Controls.Add(panelWizard);
            LayoutButtons();
        }

        protected virtual WizardPagesCollection CreatePages()
        {
            return new WizardPagesCollection(this);
        }

        /// <summary>
        /// Cancel closes the form that holds the wizard.
        /// </summary>
        protected virtual void OnCancel()
        {
            Form form = FindForm();
            if (form != null)
                form.Close();
        }

        /// <summary>
        /// Called when a page is shown, after the buttons are set for it.
        /// </summary>
        protected virtual void OnPageShown(int index)
        {
        }

        public WizardPagesCollection WizardPages
        {
            get { return m_pages; }
        }

        public Image HeaderImage { get; set; }
        public Image WelcomeImage { get; set; }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
        }

        public string NextText
        {
            get { return buttonNext.Text; }
            set { buttonNext.Text = value; }
        }

        public bool NextEnabled
        {
            get { return buttonNext.Enabled; }
            set { buttonNext.Enabled = value; }
        }

        public bool BackEnabled
        {
            get { return buttonBack.Enabled; }
            set { buttonBack.Enabled = value; }
        }

        public bool CancelEnabled
        {
            get { return buttonCancel.Enabled; }
            set { buttonCancel.Enabled = value; }
        }

        public virtual void Next()
        {
            if (m_selectedIndex + 1 < m_pages.Count)
            {
                SwitchTo(m_selectedIndex + 1);
            }
        }

        public void Back()
        {
            if (m_selectedIndex > 0)
            {
                SwitchTo(m_selectedIndex - 1);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_selectedIndex < 0 && m_pages.Count > 0)
            {
                ShowPage(0);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (WizardPage page in m_pages)
            {
                page.SetBounds(0, 0, ClientSize.Width, ClientSize.Height - ButtonsHeight);
            }
            LayoutButtons();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutButtons();
        }

        protected void SwitchTo(int index)
        {
            BeforeSwitchPagesEventArgs before = new BeforeSwitchPagesEventArgs(m_selectedIndex, index);
            if (BeforeSwitchPages != null)
            {
                BeforeSwitchPages(this, before);
            }
            if (!before.Cancel && before.NewIndex != m_selectedIndex)
            {
                ShowPage(before.NewIndex);
            }
        }

        protected void ShowPage(int index)
        {
            int oldIndex = m_selectedIndex;
            m_selectedIndex = index;
            m_pages[index].SetBounds(0, 0, ClientSize.Width, ClientSize.Height - ButtonsHeight);
            for (int i = 0; i < m_pages.Count; i++)
            {
                m_pages[i].Visible = i == index;
            }
            buttonBack.Enabled = index > 0;
            buttonNext.Enabled = index + 1 < m_pages.Count;
            buttonCancel.Text = m_pages[index].Style == WizardPageStyle.Finish ? "&Finish" : "Cancel";
            OnPageShown(index);
            if (AfterSwitchPages != null)
            {
                AfterSwitchPages(this, new AfterSwitchPagesEventArgs(oldIndex, index));
            }
        }

        internal void PageAdded(WizardPage page)
        {
            page.SetBounds(0, 0, ClientSize.Width, ClientSize.Height - ButtonsHeight);
            page.Visible = m_pages.IndexOf(page) == m_selectedIndex;
            panelWizard.Controls.Add(page);
        }

        internal void PageRemoved(WizardPage page)
        {
            panelWizard.Controls.Remove(page);
            if (m_selectedIndex >= m_pages.Count)
            {
                m_selectedIndex = m_pages.Count - 1;
            }
        }

        private void LayoutButtons()
        {
            int top = ClientSize.Height - ButtonsHeight;
            groupBox1.SetBounds(0, top, ClientSize.Width, 2);
            int buttonTop = top + (ButtonsHeight - buttonCancel.Height) / 2;
            buttonCancel.Location = new Point(ClientSize.Width - 12 - buttonCancel.Width, buttonTop);
            buttonNext.Location = new Point(buttonCancel.Left - 12 - buttonNext.Width, buttonTop);
            buttonBack.Location = new Point(buttonNext.Left - buttonBack.Width, buttonTop);
        }
    }
}

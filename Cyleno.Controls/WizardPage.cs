using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Cyleno.Controls
{
    public enum WizardPageStyle
    {
        Standard,
        Welcome,
        Finish
    }

    /// <summary>
    /// One page of a Wizard; the wizard shows one page at a time above its buttons.
    /// </summary>
    public class WizardPage : Panel
    {
        public WizardPageStyle Style { get; set; }
    }

    /// <summary>
    /// The pages of a Wizard in their order; adding or removing a page places it in the wizard.
    /// </summary>
    public class WizardPagesCollection : Collection<WizardPage>
    {
        private readonly Wizard m_owner;

        public WizardPagesCollection(Wizard owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            if (m_owner != null)
            {
                m_owner.PageAdded(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            WizardPage page = this[index];
            base.RemoveItem(index);
            if (m_owner != null)
            {
                m_owner.PageRemoved(page);
            }
        }
    }
}

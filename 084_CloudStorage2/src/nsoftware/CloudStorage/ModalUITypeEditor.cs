/*
 * Lets a property be edited at design time through a modal form. EditValue asks the subclass for a
 * form, shows it through the editor service and, on OK, returns the value the subclass extracts
 * from it. The multiline subclass edits a string in a text form.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

namespace nsoftware.CloudStorage {
	internal abstract class ModalUITypeEditor : UITypeEditor {

		[SecurityPermission(SecurityAction.LinkDemand)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Without a context and instance the base editor's style is used, so no dialog is
			// offered.
			if (context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;
			}
			else {
				return base.GetEditStyle(context);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// On any missing context, instance, provider, service or form, or on a non-OK result,
			// the incoming value is returned unchanged.
			if (context != null && context.Instance != null && provider != null) {
				IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				Form form = CreateForm(value);
				if (service != null && form != null) {
					if (service.ShowDialog(form) == DialogResult.OK) {
						value = GetValue(form);
					}
				}
			}
			return value;
		}

		protected abstract Form CreateForm(object value);
		protected abstract object GetValue(Form form);
	}

	internal sealed class MultilineUITypeEditor : ModalUITypeEditor {
		protected override Form CreateForm(object value) {
			// A null value stays null through the cast; a non-string value throws
			// InvalidCastException.
			return new CloudStorage2.MultilineEditorForm((string)value);
		}
		protected override object GetValue(Form form) {
			return ((CloudStorage2.MultilineEditorForm)form).GetEditedText();
		}
	}
}

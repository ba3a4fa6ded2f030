/*
 * Previews a file by showing its shell thumbnail inside a given Border for a hosting
 * ShellFilePreview. Load must come first: it builds the thumbnail control and places it in the
 * border. Show then sets its location, which starts loading. When loading finishes, the handler
 * clears the host's state message on success and reports the result. Unload detaches the event,
 * empties the border and refreshes the host's layout.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Cysaren.Shell.Windows;

namespace Cysaren.Shell.WPF.Controls
{
    internal partial class ThumbnailPreviewHandler : IComPreviewHandler
    {
        public ThumbnailPreviewHandler(Border border)
        {
            m_Border = border;
        }

        public override bool Load(ICommonPreviewHandlerHost p_Parent, string p_Path, ItemIdList p_AbsolutePidl)
        {
            base.Load(p_Parent, p_Path, p_AbsolutePidl);

            m_Preview = p_Parent as ShellFilePreview;

            m_Thumbnail = new ShellThumbnail();
            m_Thumbnail.ThumbnailLoaded += _ThumbnailLoaded;
            // Only the bare thumbnail is shown, with overlay icons off.
            m_Thumbnail.UseContentType = ShellThumbnail.ContentType.ThumbnailOnly;
            m_Thumbnail.Overlays = false;

            m_Border.Child = m_Thumbnail;

            return true;
        }

        void _ThumbnailLoaded(object sender, EventArgs e)
        {
            if(m_Thumbnail.Thumbnail != null)
            {
                m_Preview.StateMessage = string.Empty;
            }

            // The second argument is true when no thumbnail was produced, telling the host the
            // preview failed.
            m_Preview.OnAfterPreviewLoaded(new AfterLoadedPreviewEventArgs(GetLocation().DisplayPath, m_Thumbnail.Thumbnail == null));
        }

        public override void Show()
        {
            m_Thumbnail.Location = GetLocation();
        }

        public override void Unload()
        {
            m_Thumbnail.ThumbnailLoaded -= _ThumbnailLoaded;
            m_Border.Child = null;
            m_Preview.UpdateLayout();
        }

        public override void Resize()
        {
        }
    }
}

/*
 * Shows four large command buttons on a welcome page and turns each click into a RunCommand event
 * carrying the matching ECommandTools value. The control does not carry out the command itself;
 * whatever subscribes to RunCommand does.
 */
using System;
using System.Windows.Forms;

using Cyleno.Azure.Recovery.Properties;

namespace Cyleno.Azure.Recovery
{
    internal partial class WelcomeCtrl : UserControl, IWelcomePage
    {
        #region Construction

        public WelcomeCtrl()
        {
            InitializeComponent();
        }

        #endregion

        #region Members

        public event EventHandler<CommandArgs> RunCommand;
        /// <summary>
        /// Header is only stored; nothing in this class reads or sets it.
        /// </summary>
        public string Header { get; set; }

        #endregion

        #region Events

        private void _cmdCfg_Click(object sender, EventArgs e)
        {
            RaiseRunCommand(ECommandTools.Configuration);
        }

        private void _cmdRecovery_Click(object sender, EventArgs e)
        {
            RaiseRunCommand(ECommandTools.Recovery);
        }

        private void _cmdVbr_Click(object sender, EventArgs e)
        {
            RaiseRunCommand(ECommandTools.Vbr);
        }

        private void _cmdHowTo_Click(object sender, EventArgs e)
        {
            RaiseRunCommand(ECommandTools.HowTo);
        }

        #endregion

        #region Methods

        private void RaiseRunCommand(ECommandTools command)
        {
            // The delegate is copied to a local first so that a handler removed between the null
            // check and the call cannot leave a null to invoke. With no subscribers, a click does
            // nothing.
            var ev = RunCommand;
            if (ev == null) return;

            var args = new CommandArgs(command);
            ev(this, args);
        }

        #endregion
    }
}

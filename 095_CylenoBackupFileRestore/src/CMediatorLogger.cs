/*
 * Wraps an XML logger so that each in-progress status message is also sent, already formatted, to
 * the mediator's OnFLRInitProgress before the wrapped logger records it.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;

namespace Cyleno.Backup.FileRestore
{
    class CMediatorLogger : XmlLoggerAdapter
    {
        private CFlrJobMediator _mediator;

        public CMediatorLogger(CFlrJobMediator mediator, IXmlLogger logger) :
            base(logger)
        {
            _mediator = mediator;
        }

        public override ulong SetInProgress(string cookie, string title, params object[] args)
        {
            // The mediator gets the text formatted here with its arguments, while the base logger
            // still receives the raw title and args.
            _mediator.OnFLRInitProgress(title.FormatSafeObjects(args));

            return base.SetInProgress(cookie, title, args);
        }

        public override ulong SetInProgress(string cookie, DateTime time, string title, params object[] args)
        {
            _mediator.OnFLRInitProgress(title.FormatSafeObjects(args));

            return base.SetInProgress(cookie, title, title, args);
        }
    }
}

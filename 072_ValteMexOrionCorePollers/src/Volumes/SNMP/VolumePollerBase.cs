using System;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Volumes.SNMP
{
    /// <summary>
    /// Base class for all volume SNMP pollers
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    public abstract class VolumePollerBase<TResult> : SnmpPollerBase where TResult : SnmpVolumeResult, new()
    {
        private readonly PollerDescription descriptionInternal;

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumePollerBase{TResult}" /> class.
        /// </summary>
        /// <param name="pollerType">Type of the poller.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public VolumePollerBase(string pollerType)
        {
            if (string.IsNullOrEmpty(pollerType))
                throw new ArgumentNullException(pollerType);

            descriptionInternal = new PollerDescription() { PollerType = pollerType, ResultType = typeof(TResult).Name };
        }

        /// <summary>
        /// Gets the poller settings.
        /// </summary>
        protected SnmpVolumePollerSetting PollerSettings { get; set; }

        /// <summary>
        /// Handles the actual polling
        /// </summary>
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // PollerSettings is stored on the instance because DoRediscovery and the subclasses
            // read it.
            PollerSettings = SettingsHelper.ValidatePollerSettings<SnmpVolumePollerSetting>(pollerSettings);

            bool needsRediscovery = false;

            try
            {
                var hrStorageDescr = GetOid("1.3.6.1.2.1.25.2.3.1.3." + PollerSettings.VolumeIndex);
                // The description is trimmed before comparing it with the stored one. If the
                // device has moved the volume to another index, the two differ and rediscovery is
                // triggered.
                needsRediscovery = hrStorageDescr.Value.Trim() != PollerSettings.VolumeDescription;
            }
            catch (SnmpResponseException ex)
            {
                // no such name
                if (ex.ErrorNumber == 31002)
                {
                    // Error 31002 means the index no longer exists, so the volume is searched for
                    // by description instead. Every other SNMP error propagates.
                    needsRediscovery = true;
                }
                else
                {
                    throw;
                }
            }

            var result = new TResult();
            if (needsRediscovery)
            {
                int newVolumeId;
                if (!DoRediscovery(out newVolumeId))
                {
                    // When no volume matches, the result carries index 0 with Error, and the
                    // subclass poll is skipped.
                    result.VolumeIndex = 0;
                    result.Outcome = ResultState.Error;
                    return result;
                }

                // The settings are updated so that the subclass DoPoll reads from the new index.
                PollerSettings.VolumeIndex = newVolumeId;
                result.VolumeIndex = newVolumeId;
            }

            DoPoll(ref result);

            return result;
        }

        #region PollerBase implemenation

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override PollerDescription Description
        {
            get
            {
                return descriptionInternal;
            }
        }

        /// <summary>
        /// Creates the result instance.
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new TResult();
        }
        #endregion //PollerBase implemenation

        /// <summary>
        /// Performs the poll, in subclasses has to modify values in result
        /// based on poller settings.
        /// </summary>
        /// <param name="result">The result.</param>
        protected abstract void DoPoll(ref TResult result);

        /// <summary>
        /// Does the rediscovery.
        /// </summary>
        /// <param name="volumeIndex">Index of the volume.</param>
        /// <returns></returns>
        protected bool DoRediscovery(out int volumeIndex)
        {
            // This walks the whole description column; the first entry whose trimmed value equals
            // the stored description wins.
            var descriptions = GetSubTree("1.3.6.1.2.1.25.2.3.1.3.");

            var newVolume = descriptions.FirstOrDefault(n => n.Value.Trim() == PollerSettings.VolumeDescription);

            if (newVolume != null)
                volumeIndex = SnmpHelper.GetIndexFromOid(newVolume);
            else
            {
                volumeIndex = 0;
                return false; //the poller couldn't obtain a valid volume
            }

            return true;
        }

        /// <summary>
        /// Records the duration.
        /// </summary>
        /// <param name="elapsedTicks">The elapsed ticks.</param>
        protected override void RecordDuration(long elapsedTicks)
        {
            // The base recording is kept, and the duration is added to the volume-specific average
            // as well.
            base.RecordDuration(elapsedTicks);
            PollerPerfCounters.Instance.IncreaseAvgSnmpVolumePollerDuration(elapsedTicks);
        }
    }
}

/*
 * Base for VIM indications. It validates and stores the indication type string, holds current and
 * old property bags that subclasses fill, and publishes itself through an IIndicationPublisher.
 * ReportIndication first asks GetChangedProperties whether any current value differs from the old
 * one and, by default, sends nothing if none does. Subclasses call AddChangedProperties to append
 * that same diff to their source-instance properties. The publisher is the static override when
 * one is set; otherwise it is fetched from the service locator and cached per instance.
 */
using System;
using ValteMex.InformationService.Contract2;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common.Indications;

namespace ValteMex.VIM.Common.Notification
{
    public abstract class VimIndicationBase : IIndication
    {
        protected readonly string _indicationTypeString;

        /// <summary>
        /// When set, this publisher is used instead of the one obtained from the service locator.
        /// </summary>
        internal static IIndicationPublisher IndicationPublisherOverride;

        private IIndicationPublisher _indicationPublisher;

        /// <summary>
        /// Converts the enum to its string through IndicationHelper and then passes through the
        /// string constructor's check.
        /// </summary>
        protected VimIndicationBase(IndicationType indicationType)
            : this(IndicationHelper.GetIndicationType(indicationType))
        {
        }

        protected VimIndicationBase(string indicationTypeString)
        {
            // The field is readonly and set only here, so IndicationType is never null or empty
            // after construction.
            if (string.IsNullOrEmpty(indicationTypeString))
            {
                throw new ArgumentException("Indication type must not be null or empty.", "indicationTypeString");
            }
            _indicationTypeString = indicationTypeString;
        }

        public string IndicationType
        {
            get { return _indicationTypeString; }
        }

        public PropertyBag CurrentProperties { get; protected set; }
        public PropertyBag OldProperties { get; protected set; }

        private IIndicationPublisher IndicationPublisher
        {
            get
            {
                // Checked on every access, so setting the static override redirects all instances,
                // even ones that already cached a publisher.
                if (IndicationPublisherOverride != null)
                {
                    return IndicationPublisherOverride;
                }
                // A null result from the locator is not cached, so the locator is asked again on
                // the next access.
                return _indicationPublisher ?? (_indicationPublisher = ServiceLocator.GetService<IIndicationPublisher>());
            }
        }

        public virtual PropertyBag GetIndicationProperties()
        {
            return IndicationHelper.GetIndicationProperties();
        }

        public abstract PropertyBag GetSourceInstanceProperties();

        public virtual void ReportIndication()
        {
            ReportIndication(true);
        }

        public virtual void ReportIndication(bool onlyIfChanged)
        {
            // With onlyIfChanged false, the indication is published even with an empty diff, for
            // example an ID-only indication.
            if (onlyIfChanged)
            {
                if (GetChangedProperties().Count <= 0)
                {
                    return;
                }
            }

            IndicationPublisher.ReportIndication(this);
        }

        /// <summary>
        /// Copies each changed key and value into the caller's bag; the caller must not already
        /// hold those keys.
        /// </summary>
        protected void AddChangedProperties(PropertyBag properties)
        {
            PropertyBag changed = GetChangedProperties();
            foreach (var fieldInfoWithValue in changed)
            {
                properties.Add(fieldInfoWithValue.Key, fieldInfoWithValue.Value);
            }
        }

        private PropertyBag GetChangedProperties()
        {
            var sourceInstanceChanges = new PropertyBag();
            // Deleted-instance indications and those without current values always give an empty
            // diff, so ReportIndication() skips them unless it is called with false.
            if (_indicationTypeString != IndicationHelper.GetIndicationType(ValteMex.Orion.Core.Common.Indications.IndicationType.System_InstanceDeleted) &&
                CurrentProperties != null)
            {
                foreach (var fieldInfoWithValue in CurrentProperties)
                {
                    // there are no old values for indications of type add/remove
                    bool isValueChanged = OldProperties == null;

                    if (!isValueChanged)
                    {
                        if (OldProperties.ContainsKey(fieldInfoWithValue.Key))
                        {
                            object oldValue = OldProperties[fieldInfoWithValue.Key];
                            // Timestamps within 0.1 s count as equal: 0.05 s apart is unchanged,
                            // 0.2 s apart is changed.
                            if (fieldInfoWithValue.Value is DateTime && oldValue is DateTime)
                            {
                                // timestamps should be treated as changed only when their difference is greater than 0.1s
                                isValueChanged = Math.Abs(((DateTime)fieldInfoWithValue.Value - (DateTime)oldValue).TotalSeconds) > 0.1;
                            }
                            else
                            {
                                // null→null is unchanged, while null→value and value→null are
                                // changed. Equals compares boxed values, so 3 against 3 is
                                // unchanged but an int 3 against a long 3 counts as changed.
                                isValueChanged = (fieldInfoWithValue.Value == null && oldValue != null) ||
                                                 (fieldInfoWithValue.Value != null && !fieldInfoWithValue.Value.Equals(oldValue));
                            }
                        }
                        else
                        {
                            // a property missing from the old values counts as changed
                            isValueChanged = true;
                        }
                    }
                    if (isValueChanged)
                    {
                        // Only keys from CurrentProperties can appear; a key present only in
                        // OldProperties is never reported.
                        sourceInstanceChanges.Add(fieldInfoWithValue.Key, fieldInfoWithValue.Value);
                    }
                }
            }
            return sourceInstanceChanges;
        }
    }
}

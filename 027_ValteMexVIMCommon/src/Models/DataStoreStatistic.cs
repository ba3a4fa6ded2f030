/*
 * Models one datastore space sample, keyed by datastore ID plus sample time through a separate key
 * object, with nullable used-space and capacity readings.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// Pairs datastore ID and sample time into the key object stored as DataStoreStatistic.Id.
    /// </summary>
    [Serializable]
    [DataContract(Name = "DataStoreStatisticKey", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class DataStoreStatisticKey
    {
        [DataMember]
        public Int32 DataStoreId { get; set; }

        [DataMember]
        public DateTime SampleTime { get; set; }

        public DataStoreStatisticKey(Int32 dataStoreId, DateTime sampleTime)
        {
            DataStoreId = dataStoreId;
            SampleTime = sampleTime;
        }
    }

    [Serializable]
    [DataContract(Name = "DataStoreStatistic", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class DataStoreStatistic
    {
        [DataMember]
        public DataStoreStatisticKey Id { get; set; }

        /// <summary>
        /// Both readings are nullable, so a sample can carry no value for used space or capacity,
        /// which is distinct from 0.
        /// </summary>
        [DataMember]
        public Int64? UsedSpace { get; set; }

        [DataMember]
        public Int64? Capacity { get; set; }

        /// <summary>
        /// Both shortcut properties read through Id, so they throw NullReferenceException if Id has
        /// been set to null.
        /// </summary>
        public Int32 DataStoreId { get { return Id.DataStoreId; } }

        public DateTime SampleTime { get { return Id.SampleTime; } }

        /// <summary>
        /// The constructor always builds the key, so instances made here start with a non-null Id.
        /// </summary>
        public DataStoreStatistic(Int32 dataStoreId, DateTime sampleTime)
        {
            Id = new DataStoreStatisticKey(dataStoreId, sampleTime);
        }
    }
}

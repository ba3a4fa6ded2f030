using System;

namespace AutomationManager.Workflow
{
    /// <summary>
    /// This descriptions is used when recording raw policy data only. 
    /// It is not persisted into the policy descriptions.
    /// </summary>
    public class StartParameterDescription
    {
        /// <summary>
        /// DateTime defaults are normalised to the sortable "yyyy-MM-ddTHH:mm:ss" text, for example
        /// 2020-01-02T03:04:05. Null or empty defaults and other types are kept unchanged.
        /// </summary>
        public StartParameterDescription(string name, string displayName, Type type, object defaultValue)
        {
            Name = name;
            DisplayName = displayName;
            Type = type;
            DefaultValue = type == typeof(DateTime) &&  defaultValue != null 
                && !string.IsNullOrEmpty(defaultValue.ToString()) ? Convert.ToDateTime(defaultValue).ToString("yyyy-MM-ddTHH:mm:ss") : defaultValue;
        }

        #region Properties

        public string Name { get; set; }


        public string DisplayName { get; set; }

        public Type Type { get; set; }

        public object DefaultValue { get; set; }
        #endregion

        public override string ToString()
        {
            return string.Format("{0} {1}", Type, Name);
        }
    }
}

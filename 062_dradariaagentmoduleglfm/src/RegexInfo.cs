/*
 * Holds one search pattern and what it found during a scan. FileHelper builds one per Reg key and
 * feeds each file line to collectLineStats. That method records whether any line matched, how many
 * did, and the text of the first match. After the scan, the three get methods turn these into
 * T_Cooked name/value pairs, each named with the prefix plus the name given to the constructor.
 */
using System.Text;
using dradaria.agent.framework.serverproxy;
using System.Text.RegularExpressions;


namespace dradaria.agent.module.glfm
{
    public class RegexInfo
    {

        private readonly string m_scan_regex_name;
        private readonly string m_scan_regLine_name = "0";
        private readonly string m_scan_regCount_name;

        /// <summary>
        /// Stays "0" until the first match sets it to "1".
        /// </summary>
        private string m_scan_regex_value = "0";
        private string m_scan_regline_value;
        private int m_scan_regCount_value;


        //variables
        private string m_regex;

        public RegexInfo(string pRegex, string p_scan_regex_name, string p_scan_regLine_name, string p_scan_regCount_name, string prefix)
        {
            m_regex = pRegex;
            m_scan_regex_name = new StringBuilder(prefix).Append(p_scan_regex_name).ToString();
            m_scan_regLine_name = new StringBuilder(prefix).Append(p_scan_regLine_name).ToString(); ;
            m_scan_regCount_name = new StringBuilder(prefix).Append(p_scan_regCount_name).ToString();
        }


        public string getRegEx()
        {

            return m_regex;
        }

        public bool collectLineStats(string line)
        {
            bool match = false;
            try
            {
                match = Regex.IsMatch(line, m_regex);
            }
            catch (System.ArgumentException )
            {
                // If the pattern is not a valid regular expression, then it is treated as a plain string.
                match = (line.IndexOf(m_regex, 0, System.StringComparison.CurrentCultureIgnoreCase) >= 0);
            }

            // A miss leaves every field unchanged, so the counts grow only across matching lines.
            if (!match) return false;//data of interest not found

            //line was found to contain a match

            m_scan_regex_value = "1";
            m_scan_regCount_value++;

            if (m_scan_regCount_value == 1)
            {
                // what about match statistics later....
                m_scan_regline_value = line;
            }

            return match;
        }

        public T_Cooked getRegexStatusInfo()
        {
            T_Cooked cooked = new T_Cooked();
            cooked.ScanDetail = m_scan_regex_name;
            cooked.CookedData = m_scan_regex_value;
            return cooked;
        }

        public T_Cooked getRegexCountInfo()
        {
            T_Cooked cooked = new T_Cooked();
            cooked.ScanDetail = m_scan_regCount_name;
            // The count covers every collectLineStats call on this object, not just one pass.
            cooked.CookedData = m_scan_regCount_value.ToString();
            return cooked;
        }

        public T_Cooked getFirstLineInfo()
        {
            T_Cooked cooked = new T_Cooked();
            cooked.ScanDetail = m_scan_regLine_name;
            // With no match, the line value is sent as an empty string rather than null.
            string trimmed = "";
            if (m_scan_regline_value != null)
            {
                string line = m_scan_regline_value.Trim();
                trimmed = line;
                if (line.Length > 250)
                {
                    // Trimming happens before the cut, so a 300-character line is sent as its
                    // first 250 characters.
                    trimmed = line.Remove(250);
                }
            }

            cooked.CookedData = trimmed;
            return cooked;
        }
    }//end of class
}

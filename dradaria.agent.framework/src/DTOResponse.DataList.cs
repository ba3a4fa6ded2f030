using System.Collections.Generic;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework
{
    public partial class DTOResponse
    {
        /// <summary>
        /// The data items of the answer (a status message counts as one).
        /// </summary>
        public List<T_Data> GetDataList()
        {
            return new List<T_Data>(data);
        }
    }
}

/*
 * Three task states, returned by the business layer contract's GetTaskStatus operation.
 */
namespace ValteMex.VIM.Common
{
    public enum BusinessLayerTaskStatus
    {
        Running,

        Finished,

        NotFound,
    }
}

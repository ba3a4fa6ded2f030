/*
 * Bundles the activity accessors and the sequence accessor that the reader and editor use to read
 * and write raw policy data; both are fixed at construction.
 */
namespace AutomationManager.Workflow
{
    public class RawPolicyDataFormat
    {
        public ActivityAccessorsCollection ActivityAccessors { get; private set; }

        public SequenceAccessor SequenceAccessor { get; private set; }

        public RawPolicyDataFormat(ActivityAccessorsCollection activityAccessors, SequenceAccessor sequenceAccessor)
        {
            this.ActivityAccessors = activityAccessors;
            this.SequenceAccessor = sequenceAccessor;
        }
    }
}

namespace AutomationManager.Workflow
{
}

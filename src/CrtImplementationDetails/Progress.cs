/*
 * Three-step progress marker: not started, started, finished.
 */
namespace CrtImplementationDetails
{
    internal enum Progress
    {
        NotStarted,
        Started,
        Finished
    }
}

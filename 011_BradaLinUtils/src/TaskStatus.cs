/*
 * Task outcomes; inside BradaLin.Utils this name wins over System.Threading.Tasks.TaskStatus.
 */
using System.Threading.Tasks;

namespace BradaLin.Utils
{
    public enum TaskStatus
    {
        NotStarted,
        InProcess,
        Success,
        Failure,
        Errors,
        Canceled
    }
}

/*
 * Declares a contract for assigning a named value to a message.
 */
namespace ConnectivityCore.IPC;

public interface ITopLevelMessage
{
    void Assign(string name, object value);
}

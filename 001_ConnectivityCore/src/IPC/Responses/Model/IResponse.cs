/*
 * Requires each implementing type to provide a static factory that builds a failure T.
 */
namespace ConnectivityCore.IPC.Responses.Model;

public interface IResponse<out T> where T: MethodResponse
{
    static abstract T Failure(string failureText);
}

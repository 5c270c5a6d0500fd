/*
 * Pairs a response result with optional failure text, both fixed at construction.
 */
namespace ConnectivityCore.IPC.Responses.Model;

public record MethodResponse
{
    public MethodResponse(ResponseResult result, string? failureText)
    {
        Result = result;
        FailureText = failureText;
    }

    public ResponseResult Result { get; }

    public string? FailureText { get; }
}

/*
 * Response outcome codes, with None as the zero default.
 */
namespace ConnectivityCore.IPC.Responses.Model;

public enum ResponseResult
{
    None = 0,
    Ok = 1,
    Error = 2
}

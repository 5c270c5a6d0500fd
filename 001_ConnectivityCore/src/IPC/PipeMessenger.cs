using System.IO.Pipes;
using System.Text;

namespace ConnectivityCore.IPC;

public class PipeMessenger<T> where T : PipeStream
{
    private readonly T _stream;
    private readonly byte[] _buffer = new byte[4096];
    private readonly Decoder _decoder = Encoding.UTF8.GetDecoder();

    public PipeMessenger(T stream)
    {
        _stream = stream;
    }

    /// <summary>
    /// Reads until the text ends with a line break, so a message longer than one read is not cut.
    /// Once the other end has closed, returns what has arrived, which may be empty.
    /// </summary>
    public async Task<string> Read()
    {
        var text = new StringBuilder();
        do
        {
            var count = await _stream.ReadAsync(_buffer).ConfigureAwait(false);
            if (count == 0)
            {
                break;
            }
            var chars = new char[_decoder.GetCharCount(_buffer, 0, count)];
            _decoder.GetChars(_buffer, 0, count, chars, 0);
            text.Append(chars);
        }
        while (text.Length == 0 || text[^1] != '\n');
        return text.ToString();
    }

    public async Task Write(string text)
    {
        await _stream.WriteAsync(Encoding.UTF8.GetBytes(text)).ConfigureAwait(false);
        await _stream.FlushAsync().ConfigureAwait(false);
    }
}

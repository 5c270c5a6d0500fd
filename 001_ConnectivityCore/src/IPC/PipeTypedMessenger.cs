/*
 * Sends and receives RootMessage objects over a pipe as newline-delimited JSON, one message per
 * line, built on the base messenger's text Read and Write.
 */
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading.Tasks;
using System;

namespace ConnectivityCore.IPC;

public class PipeTypedMessenger<T> : PipeMessenger<T> where T : PipeStream
{
    public PipeTypedMessenger(T stream) : base(stream)
    {
    }

    public async Task<IEnumerable<TMessage>> Read<TMessage>() where TMessage : RootMessage, new()
    {
        var text = await Read().ConfigureAwait(false);
        text = text.Trim();
        if(string.IsNullOrEmpty(text)) {
            // An empty or whitespace-only read yields one default message rather than an empty
            // sequence.
            return new[] { new TMessage() };
        }

        // One read may hold several messages: two lines split into two entries parsed separately,
        // and any malformed line becomes a default message.
        var list = text.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        var messages = new List<TMessage>();
        foreach (var data in list)
        {
            messages.Add(JsonMessageConverter.DeserializeObject<TMessage>(data));
        }

        return messages;
    }

    public Task Write(RootMessage rootMessage)
    {
        // The trailing newline is the delimiter that Read splits on.
        return Write(JsonMessageConverter.SerializeObject(rootMessage) + Environment.NewLine);
    }
}

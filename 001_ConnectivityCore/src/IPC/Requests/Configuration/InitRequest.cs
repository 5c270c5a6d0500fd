/*
 * Bundles a client process id and two executable paths into an immutable record message. Equality,
 * hashing and ToString include all three fields after the inherited Message members. The
 * constructor stores the values exactly as passed, so null or empty paths are kept.
 */
using System.Text;

namespace ConnectivityCore.IPC.Requests.Configuration;

public sealed record InitRequest : Message
{
    private readonly int  _clientProcessId;
    private readonly string  _openVPNBinPath;
    private readonly string  _ikev2BinPath;

    protected override Type EqualityContract => typeof(InitRequest);

    public InitRequest(int clientProcessId, string openVPNBinPath, string ikev2BinPath)
    {
        _clientProcessId = clientProcessId;
        _openVPNBinPath = openVPNBinPath;
        _ikev2BinPath = ikev2BinPath;
    }

    public int ClientProcessId
    {
        get => _clientProcessId;
    }
    public string OpenVPNBinPath
    {
        get => _openVPNBinPath;
    }
    public string IKEv2BinPath
    {
        get => _ikev2BinPath;
    }
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("InitRequest");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// For process 42 and paths a and b, with no base members printed, this adds "ClientProcessId =
    /// 42, OpenVPNBinPath = a, IKEv2BinPath = b". A null path adds no text.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("ClientProcessId = ");
        builder.Append(ClientProcessId.ToString());
        builder.Append(", OpenVPNBinPath = ");
        builder.Append(OpenVPNBinPath);
        builder.Append(", IKEv2BinPath = ");
        builder.Append(IKEv2BinPath);
        return true;
    }
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(_clientProcessId);
        // EqualityComparer<string>.Default compares strings ordinally and case-sensitively and
        // hashes null as 0, so two paths that differ only in case make unequal requests.
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_openVPNBinPath);
        return hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_ikev2BinPath);
    }
    public bool Equals(InitRequest? other)
    {
        return (object) this == other || (base.Equals(other) && EqualityComparer<int>.Default.Equals(_clientProcessId, other._clientProcessId) && EqualityComparer<string>.Default.Equals(_openVPNBinPath, other._openVPNBinPath) && EqualityComparer<string>.Default.Equals(_ikev2BinPath, other._ikev2BinPath));
    }

    /// <summary>
    /// Used for clones such as with expressions. It copies all three fields after base(original)
    /// copies the Message part.
    /// </summary>
    private InitRequest(InitRequest original)
        : base(original)
    {
        _clientProcessId = original._clientProcessId;
        _openVPNBinPath = original._openVPNBinPath;
        _ikev2BinPath = original._ikev2BinPath;
    }
}

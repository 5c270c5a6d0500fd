/*
 * Groups constant string identifiers by controller, with each nested class pairing a controller
 * Name with a nested Methods class of method-name constants. Being const, these values are copied
 * into any code that uses them when that code is compiled.
 */
namespace ConnectivityCore.IPC;

public static class EndpointRegistration
{
    public static class ConfigurationController
    {
        public const string Name = "Configuration";

        public static class Methods
        {
            /// <summary>
            /// The value differs from the identifier, unlike the nameof-based names, so renaming
            /// Init does not change "Initialize".
            /// </summary>
            public const string Init = "Initialize";
        }
    }

    public static class UtilityController
    {
        public const string Name = "Utility";

        public static class Methods
        {
            /// <summary>
            /// nameof makes the value equal to the identifier, so renaming this constant also
            /// changes its string.
            /// </summary>
            public const string FlashCurrentLog = nameof(FlashCurrentLog);
        }
    }

    public static class VPNController
    {
        public const string Name = "VPN";

        public static class Methods
        {
            public const string StartVPN = nameof(StartVPN);
            public const string StopVPN = nameof(StopVPN);
            public const string InterruptVPN = nameof(InterruptVPN);
        }
    }

    public static class FeatureController
    {
        public const string Name = "Feature";

        public static class Methods
        {
            public const string EnableKillSwitch = nameof(EnableKillSwitch);
            public const string DisableKillSwitch = nameof(DisableKillSwitch);
        }
    }
}

/*
 * Declares internal interfaces for reconnecting and safely closing dialogs, and enums naming
 * filter fields and filter operators.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    internal interface IMainForm
    {
        void Reconnect();
    }

    internal interface IDialogSafeClose
    {
        void SafeClose();
    }

    public enum enFilterField
    {
        Source,
        Info,
        Data,
    }

    public enum enFilterOperator
    {
        NONE,
        AND,
        OR
    }
}

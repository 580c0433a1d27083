/*
 * Mail option enums and a send-completed callback shape using System.Net.Mail names: delivery
 * notification flags, priority, SMTP access level, delivery format and delivery method.
 */
namespace UT.System.Net.Mail
{
    /// <summary>
    /// Flag values combine bitwise; None is 0 and Never is bit 27, apart from the three low bits.
    /// </summary>
    [global::System.Flags]
    public enum DeliveryNotificationOptions
    {
        None = 0,
        OnSuccess = 1,
        OnFailure = 2,
        Delay = 4,
        Never = 134217728,
    }

    public enum MailPriority
    {
        Normal = 0,
        Low = 1,
        High = 2,
    }

    public delegate void SendCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);

    public enum SmtpAccess
    {
        None = 0,
        Connect = 1,
        ConnectToUnrestrictedPort = 2,
    }

    public enum SmtpDeliveryFormat
    {
        SevenBit = 0,
        International = 1,
    }

    public enum SmtpDeliveryMethod
    {
        Network = 0,
        SpecifiedPickupDirectory = 1,
        PickupDirectoryFromIis = 2,
    }
}

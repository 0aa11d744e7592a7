/*
 * Three conversation providers, numbered 0, 1 and 2 by declaration order.
 */
namespace Common.SharedObject
{
    public enum ProviderConversationType
    {
        Facebook,
        MicrosoftEmulator,
        Skype
    }
}

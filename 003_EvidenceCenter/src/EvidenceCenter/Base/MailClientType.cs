/*
 * Mail client and format kinds. Numbering starts at 1 with Outlook and the rest follow in order,
 * so a default zero value matches no member.
 */
namespace EvidenceCenter.Base
{
    public enum MailClientType
    {
        Outlook = 1,
        OutlookExpress,
        TheBat,
        Thunderbird,
        WindowsLiveMail,
        AppleEmlx,
        GmailOffline,
        MimeMail,
        AndroidEmail,
        AndroidGmail,
        AndroidMailru,
        AndroidYahoo,
        AndroidYandex,
        BlackberryMail,
        IPhoneRecents,
        EML,
        MSG,
        Mbox,
        IPhoneMailru,
        MacMail
    }
}

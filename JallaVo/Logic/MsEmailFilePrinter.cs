/*
 * Turns an Outlook .msg or MIME .eml file into plain text and prints it with TextPrinter under the
 * file's own name. ReadMail writes one "Name: value" line per header that has a value, then a
 * blank line and the body.
 */
namespace JallaVo.Logic
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using MsgReader.Outlook;

    /// <summary>
    /// Prints an e-mail (Outlook .msg or MIME .eml): its sender, recipients, date and subject,
    /// then its body as text.
    /// </summary>
    public class MsEmailFilePrinter : BaseFilePrinters
    {
        public MsEmailFilePrinter()
            : base(".msg", ".eml")
        { }

        public override void PrintTo(string printer, string fileName)
        {
            // A blank printer name or a missing file ends the call quietly, with nothing printed
            // and no exception.
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            new TextPrinter(printer).Print(ReadMail(fileName), Path.GetFileName(fileName));
        }

        private static string ReadMail(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            string body;

            // Only a .msg extension, in any letter case, goes to the Outlook parser; every other
            // extension, .eml included, is read as MIME.
            if (string.Equals(Path.GetExtension(fileName), ".msg", StringComparison.OrdinalIgnoreCase))
            {
                using (Storage.Message msg = new Storage.Message(fileName))
                {
                    AppendHeader(sb, "From", msg.GetEmailSender(false, false));
                    AppendHeader(sb, "To", msg.GetEmailRecipients(RecipientType.To, false, false));
                    AppendHeader(sb, "Cc", msg.GetEmailRecipients(RecipientType.Cc, false, false));
                    AppendHeader(sb, "Sent", msg.SentOn.HasValue ? msg.SentOn.Value.ToString("G") : null);
                    AppendHeader(sb, "Subject", msg.Subject);
                    // The plain-text body wins; HtmlToText runs only when the message has no text
                    // body.
                    body = msg.BodyText ?? HtmlToText(msg.BodyHtml);
                }
            }
            else
            {
                MsgReader.Mime.Message eml = MsgReader.Mime.Message.Load(new FileInfo(fileName));
                AppendHeader(sb, "From", eml.Headers.From != null ? eml.Headers.From.ToString() : null);
                AppendHeader(sb, "To", string.Join("; ", eml.Headers.To.Select(x => x.ToString())));
                AppendHeader(sb, "Cc", string.Join("; ", eml.Headers.Cc.Select(x => x.ToString())));
                AppendHeader(sb, "Sent", eml.Headers.DateSent.ToLocalTime().ToString("G"));
                AppendHeader(sb, "Subject", eml.Headers.Subject);
                // With neither a text nor an HTML body part, body stays null and only the headers
                // are printed.
                body = eml.TextBody != null ? eml.TextBody.GetBodyAsText()
                    : eml.HtmlBody != null ? HtmlToText(eml.HtmlBody.GetBodyAsText()) : null;
            }

            // The blank line sets the headers apart from the body; appending a null body adds
            // nothing.
            sb.AppendLine();
            sb.Append(body);
            return sb.ToString();
        }

        private static void AppendHeader(StringBuilder sb, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                sb.AppendLine(name + ": " + value);
            }
        }

        private static string HtmlToText(string html)
        {
            if (html == null) return null;
            // Script and style blocks are removed first with their content, since stripping only
            // their tags would leave code in the text; Singleline lets .*? span several lines.
            string text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>|</li>", "\n", RegexOptions.IgnoreCase);
            // Entities are decoded last, after the tags are gone, so a decoded &lt; is never taken
            // for a tag. Example: "<p>a &amp; b</p>" becomes "<p>a &amp; b\n", then "a &amp; b\n",
            // then "a & b\n".
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
        }
    }
}

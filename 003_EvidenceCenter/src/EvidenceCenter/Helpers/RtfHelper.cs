/*
 * Converts RTF text to plain text, hidden text included, by parsing it into a group structure and
 * running a text converter over that structure.
 */
using Itenso.Rtf;
using Itenso.Rtf.Converter.Text;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;

namespace EvidenceCenter.Helpers
{
    public sealed class RtfHelper
    {
        public static string GetTextFromRtf(string rtfString)
        {
            RtfParserListenerStructureBuilder structureBuilder = new RtfParserListenerStructureBuilder();
            RtfParser parser = new RtfParser(structureBuilder);

            // Anything after the closing root group is ignored rather than parsed.
            parser.IgnoreContentAfterRootGroup = true;

            try
            {
                parser.Parse(new RtfSource(rtfString));

                // retrieve the parsing result
                IRtfGroup rootGroup = structureBuilder.StructureRoot;

                // create a converter that returns the plain text content and convert current document to plain text
                RtfTextConverter rtfTextConverter = new RtfTextConverter(new RtfTextConvertSettings { IsShowHiddenText = true });

                // interpret (and convert) the document
                RtfInterpreter rtfInterpreter = new RtfInterpreter();

                rtfInterpreter.AddInterpreterListener(rtfTextConverter);
                rtfInterpreter.Interpret(rootGroup);

                return rtfTextConverter.PlainText;
            }
            catch(RtfException)
            {
                // On an RTF parse or interpretation error the input string is returned unchanged,
                // so malformed input comes back as it was given.
                return rtfString;
            }
        }
    }
}

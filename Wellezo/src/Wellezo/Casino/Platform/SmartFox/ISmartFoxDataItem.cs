/*
 * Contract for a data item that renders itself as XML or JSON, either as a whole string or
 * appended to a StringBuilder.
 */
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox
{
    public interface ISmartFoxDataItem
    {
        string ToXmlString();

        string ToJsonString();

        void AppendValuesAsXml(System.Text.StringBuilder builder);

        void AppendValuesAsJson(System.Text.StringBuilder builder, bool urlEncode);
    }
}

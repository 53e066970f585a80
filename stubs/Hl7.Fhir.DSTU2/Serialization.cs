// Stand-in for the DSTU2 library's XML serializer and parser: FHIR XML in the namespace
// http://hl7.org/fhir, primitives as value attributes, resources inside their container element,
// enum values as their FHIR codes (HasMember is "has-member").
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Hl7.Fhir.Model;

namespace Hl7.Fhir.Serialization
{
    public enum SummaryType { False }

    public static class FhirSerializer
    {
        internal const string Namespace = "http://hl7.org/fhir";

        /// <summary>
        /// Every element is written whatever the summary type.
        /// </summary>
        public static string SerializeResourceToXml(Resource resource, SummaryType summary)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(xml), new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                WriteResource(writer, resource);
            }
            return xml.ToString();
        }

        private static void WriteResource(XmlWriter writer, Resource resource)
        {
            writer.WriteStartElement(resource.TypeName, Namespace);
            WriteMembers(writer, resource);
            writer.WriteEndElement();
        }

        private static void WriteMembers(XmlWriter writer, object value)
        {
            foreach (PropertyInfo property in value.GetType().GetProperties())
            {
                FhirElementAttribute element = property.GetCustomAttribute<FhirElementAttribute>();
                object member = element == null ? null : property.GetValue(value);
                if (member == null)
                    continue;
                if (member is IList list)
                {
                    foreach (object item in list)
                        WriteElement(writer, element, item);
                }
                else
                    WriteElement(writer, element, member);
            }
        }

        private static void WriteElement(XmlWriter writer, FhirElementAttribute element, object value)
        {
            string name = element.Choice ? element.Name + ChoiceSuffix(value.GetType()) : element.Name;
            writer.WriteStartElement(name, Namespace);
            if (value is Resource resource)
                WriteResource(writer, resource);
            else if (value is Element && !(value is Primitive))
                WriteMembers(writer, value);
            else
                writer.WriteAttributeString("value", ToText(value));
            writer.WriteEndElement();
        }

        internal static string ChoiceSuffix(Type type)
        {
            return type == typeof(FhirDateTime) ? "DateTime" : type.Name;
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case Enum e: return EnumCode(e);
                case bool b: return b ? "true" : "false";
                case decimal d: return d.ToString(CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        /// <summary>
        /// An upper-case name is kept (POST); any other becomes lower case with a hyphen before
        /// each inner capital (TransactionResponse gives transaction-response).
        /// </summary>
        internal static string EnumCode(Enum value)
        {
            string name = value.ToString();
            if (name.ToUpperInvariant() == name)
                return name;
            return string.Concat(name.Select((c, i) => i > 0 && char.IsUpper(c) ? "-" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));
        }
    }

    public class FhirXmlParser
    {
        public T Parse<T>(string xml) where T : Resource
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            return (T)ReadResource(doc.DocumentElement);
        }

        private static Resource ReadResource(XmlElement element)
        {
            Type type = typeof(Resource).Assembly.GetType("Hl7.Fhir.Model." + element.LocalName);
            if (type == null || !typeof(Resource).IsAssignableFrom(type))
                throw new FormatException("Unknown resource " + element.LocalName);
            return (Resource)ReadMembers(element, type);
        }

        private static object ReadMembers(XmlElement element, Type type)
        {
            object result = Activator.CreateInstance(type);
            // A child element that matches no property is skipped without notice. The library's
            // parser, by default, rejects an unknown element with a FormatException.
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                foreach (PropertyInfo property in type.GetProperties())
                {
                    FhirElementAttribute attribute = property.GetCustomAttribute<FhirElementAttribute>();
                    if (attribute == null)
                        continue;
                    Type valueType = property.PropertyType;
                    if (attribute.Choice && child.LocalName.StartsWith(attribute.Name))
                    {
                        string suffix = child.LocalName.Substring(attribute.Name.Length);
                        valueType = suffix == "DateTime" ? typeof(FhirDateTime) : typeof(Resource).Assembly.GetType("Hl7.Fhir.Model." + suffix);
                    }
                    else if (attribute.Choice || child.LocalName != attribute.Name)
                        continue;

                    if (property.GetValue(result) is IList list)
                        list.Add(ReadValue(child, valueType.GetGenericArguments()[0]));
                    else
                        property.SetValue(result, ReadValue(child, valueType));
                    break;
                }
            }
            return result;
        }

        private static object ReadValue(XmlElement element, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            string text = element.GetAttribute("value");
            if (plain == typeof(string))
                return text;
            if (plain == typeof(bool))
                return text == "true";
            if (plain == typeof(decimal))
                return decimal.Parse(text, CultureInfo.InvariantCulture);
            if (plain.IsEnum)
                return Enum.GetValues(plain).Cast<Enum>().First(v => FhirSerializer.EnumCode(v) == text);
            if (typeof(Primitive).IsAssignableFrom(plain))
            {
                Primitive primitive = (Primitive)Activator.CreateInstance(plain);
                primitive.Value = text;
                return primitive;
            }
            if (plain == typeof(Resource))
                return ReadResource(element.ChildNodes.OfType<XmlElement>().First());
            return ReadMembers(element, plain);
        }
    }
}

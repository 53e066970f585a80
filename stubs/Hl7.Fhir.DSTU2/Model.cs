// Stand-in for the HL7 FHIR DSTU2 model (the DSTU2 library is not served here): only the types and
// members the project uses. Each serialized member carries its FHIR element name, in the order
// the DSTU2 specification gives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hl7.Fhir.Model
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FhirElementAttribute : Attribute
    {
        public string Name { get; private set; }

        /// <summary>
        /// A choice element: its XML name is Name followed by the value's type, as valueQuantity.
        /// </summary>
        public bool Choice { get; set; }

        public FhirElementAttribute(string name)
        {
            Name = name;
        }
    }

    public abstract class Element
    {
    }

    /// <summary>
    /// A primitive written as its value attribute.
    /// </summary>
    public abstract class Primitive : Element
    {
        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    public class FhirString : Primitive
    {
        public FhirString() { }
        public FhirString(string value) { Value = value; }
    }

    /// <summary>
    /// This stub has only the parameterless constructor, so the text is set through Value. The
    /// library's FhirDateTime also has constructors that take a string or a date.
    /// </summary>
    public class FhirDateTime : Primitive
    {
    }

    public abstract class Resource
    {
        public string TypeName { get { return GetType().Name; } }
    }

    /// <summary>
    /// Only Male and Female exist in this stub, while the library also has Other and Unknown.
    /// Parsing the code "other" or "unknown" therefore throws here.
    /// </summary>
    public enum AdministrativeGender { Male, Female }

    public enum ConformanceResourceStatus { Active }

    public class Coding : Element
    {
        [FhirElement("system")] public string System { get; set; }
        [FhirElement("code")] public string Code { get; set; }
        [FhirElement("display")] public string Display { get; set; }
    }

    public class CodeableConcept : Element
    {
        [FhirElement("coding")] public List<Coding> Coding { get; set; } = new List<Coding>();
    }

    public class Quantity : Element
    {
        [FhirElement("value")] public decimal? Value { get; set; }
        [FhirElement("unit")] public string Unit { get; set; }
    }

    public class Identifier : Element
    {
        public enum IdentifierUse { Usual }

        [FhirElement("use")] public IdentifierUse? Use { get; set; }
        [FhirElement("value")] public string Value { get; set; }
    }

    public class HumanName : Element
    {
        [FhirElement("family")] public List<FhirString> FamilyElement { get; set; } = new List<FhirString>();
        [FhirElement("given")] public List<FhirString> GivenElement { get; set; } = new List<FhirString>();

        /// <summary>
        /// Family and Given are write-only in this stub, so the strings are read back through
        /// FamilyElement and GivenElement. In the library, both properties can also be read as
        /// strings.
        /// </summary>
        public IEnumerable<string> Family
        {
            set { FamilyElement = value.Select(v => new FhirString(v)).ToList(); }
        }

        public IEnumerable<string> Given
        {
            set { GivenElement = value.Select(v => new FhirString(v)).ToList(); }
        }
    }

    public class ContactPoint : Element
    {
        public enum ContactPointSystem { Other }

        [FhirElement("system")] public ContactPointSystem? System { get; set; }
        [FhirElement("value")] public string Value { get; set; }
    }

    public class ResourceReference : Element
    {
        [FhirElement("reference")] public string Reference { get; set; }
        [FhirElement("display")] public string Display { get; set; }
    }

    public class Patient : Resource
    {
        [FhirElement("identifier")] public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        [FhirElement("active")] public bool? Active { get; set; }
        [FhirElement("name")] public List<HumanName> Name { get; set; } = new List<HumanName>();
        [FhirElement("gender")] public AdministrativeGender? Gender { get; set; }
        [FhirElement("birthDate")] public string BirthDate { get; set; }
        [FhirElement("careProvider")] public List<ResourceReference> CareProvider { get; set; } = new List<ResourceReference>();
    }

    public class Practitioner : Resource
    {
        [FhirElement("identifier")] public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        [FhirElement("name")] public HumanName Name { get; set; }
    }

    public class Device : Resource
    {
        public enum DeviceStatus { Available }

        [FhirElement("type")] public CodeableConcept Type { get; set; }
        [FhirElement("status")] public DeviceStatus? Status { get; set; }
        [FhirElement("manufacturer")] public string Manufacturer { get; set; }
        [FhirElement("model")] public string Model { get; set; }
        [FhirElement("contact")] public List<ContactPoint> Contact { get; set; } = new List<ContactPoint>();
    }

    public class ValueSet : Resource
    {
        public class ContactComponent : Element
        {
            [FhirElement("telecom")] public List<ContactPoint> Telecom { get; set; } = new List<ContactPoint>();
        }

        public class ConceptReferenceComponent : Element
        {
            [FhirElement("code")] public string Code { get; set; }
            [FhirElement("display")] public string Display { get; set; }
        }

        public class ConceptSetComponent : Element
        {
            [FhirElement("concept")] public List<ConceptReferenceComponent> Concept { get; set; } = new List<ConceptReferenceComponent>();
        }

        public class ComposeComponent : Element
        {
            [FhirElement("include")] public List<ConceptSetComponent> Include { get; set; } = new List<ConceptSetComponent>();
        }

        [FhirElement("name")] public string Name { get; set; }
        [FhirElement("status")] public ConformanceResourceStatus? Status { get; set; }
        [FhirElement("publisher")] public string Publisher { get; set; }
        [FhirElement("contact")] public List<ContactComponent> Contact { get; set; } = new List<ContactComponent>();
        [FhirElement("description")] public string Description { get; set; }
        [FhirElement("compose")] public ComposeComponent Compose { get; set; }
    }

    public class Observation : Resource
    {
        public enum ObservationStatus { Final }

        public enum ObservationRelationshipType { HasMember }

        public class RelatedComponent : Element
        {
            [FhirElement("type")] public ObservationRelationshipType? Type { get; set; }
            [FhirElement("target")] public ResourceReference Target { get; set; }
        }

        public class ComponentComponent : Element
        {
            [FhirElement("code")] public CodeableConcept Code { get; set; }
            [FhirElement("value", Choice = true)] public Element Value { get; set; }
        }

        [FhirElement("identifier")] public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        [FhirElement("status")] public ObservationStatus? Status { get; set; }
        [FhirElement("subject")] public ResourceReference Subject { get; set; }
        [FhirElement("effective", Choice = true)] public Element Effective { get; set; }
        [FhirElement("bodySite")] public CodeableConcept BodySite { get; set; }
        [FhirElement("device")] public ResourceReference Device { get; set; }
        [FhirElement("related")] public List<RelatedComponent> Related { get; set; } = new List<RelatedComponent>();
        [FhirElement("component")] public List<ComponentComponent> Component { get; set; } = new List<ComponentComponent>();
    }

    public class Bundle : Resource
    {
        /// <summary>
        /// Only TransactionResponse exists in this stub. The library also has Transaction, Batch,
        /// Searchset and the other bundle types.
        /// </summary>
        public enum BundleType { TransactionResponse }

        /// <summary>
        /// The library's HTTPVerb also has GET and DELETE, which this stub lacks.
        /// </summary>
        public enum HTTPVerb { POST, PUT }

        public class RequestComponent : Element
        {
            [FhirElement("method")] public HTTPVerb? Method { get; set; }
            [FhirElement("url")] public string Url { get; set; }
        }

        public class EntryComponent : Element
        {
            [FhirElement("fullUrl")] public string FullUrl { get; set; }
            [FhirElement("resource")] public Resource Resource { get; set; }
            [FhirElement("request")] public RequestComponent Request { get; set; }
        }

        [FhirElement("type")] public BundleType? Type { get; set; }
        [FhirElement("entry")] public List<EntryComponent> Entry { get; set; } = new List<EntryComponent>();
    }
}

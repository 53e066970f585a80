/*
 * Reads a FHIR bundle stored as XML and copies the patient and practitioner details it holds into
 * a patient Info record. BundleXmlToResources loads the file and keeps only Patient, Practitioner,
 * Observation and Device entries, in bundle order. ResourcesParser then walks that list and writes
 * into a single Info. When a type appears more than once, later entries overwrite fields set by
 * earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Patient;

namespace WatchBPOfficeLibrary.FHIR
{
    public static class FhirImport
    {
        public static void XmlParser(string fileName, out Patient.Info info, out List<Data> data)
        {
            info = new Info();

            data = new List<Data>();

            // The XML is parsed first, so a missing file or invalid bundle throws here.
            var resources = BundleXmlToResources(fileName);

            ResourcesParser(resources, out info, out data);
        }

        private static void ResourcesParser(List<Resource> resources, out Patient.Info info, out List<Data> data)
        {

            info = new Info();

            data = new List<Data>();

            foreach (var resource in resources)
            {
                switch (resource.TypeName)
                {
                    case "Patient":
                        var pat = resource as Hl7.Fhir.Model.Patient;
                        // Only the first identifier, given name and family name are read, and an
                        // empty list throws.
                        info.Id = pat.Identifier[0].Value;
                        info.Name = pat.Name[0].GivenElement[0].ToString();
                        info.Surname = pat.Name[0].FamilyElement[0].ToString();
                        // The FHIR date string, such as "1970-05-03", becomes "1970/05/03". The
                        // "/" is the current culture's date separator, and a null date gives
                        // "0001/01/01".
                        info.DOB = Convert.ToDateTime(pat.BirthDate).ToString("yyyy/MM/dd");

                        // Any other gender value, or none, leaves Sex as it was.
                        if (pat.Gender == AdministrativeGender.Female)
                            info.Sex = "female";
                        else if (pat.Gender == AdministrativeGender.Male)
                            info.Sex = "male";

                        break;

                    case "Practitioner":
                        var pra = resource as Hl7.Fhir.Model.Practitioner;
                        // Without a family name the id and given name are set and Surname is
                        // left empty, so an earlier practitioner's surname does not stay.
                        if (pra.Name.FamilyElement.Count > 0)
                        {
                            info.Physician.Id = pra.Identifier[0].Value;
                            info.Physician.Name = pra.Name.GivenElement[0].ToString();
                            info.Physician.Surname = pra.Name.FamilyElement[0].ToString();
                        }
                        else
                        {
                            info.Physician.Id = pra.Identifier[0].Value;
                            info.Physician.Name = pra.Name.GivenElement[0].ToString();
                            info.Physician.Surname = null;
                        }

                        break;
                    case "Observation":
                        var obs = resource as Observation;


                        break;
                    case "Device":

                        break;
                }

            }
        }

        private static List<Resource> BundleXmlToResources(string fileName)
        {
            List<Resource> resources = new List<Resource>();

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external entities or DTDs the file refers to.
            doc.XmlResolver = null;
            doc.Load(fileName);
            FhirXmlParser xmlParser = new FhirXmlParser();
            // The loaded document is turned back into a string because the FHIR parser reads the
            // bundle from text.
            Bundle bundle = xmlParser.Parse<Bundle>(doc.OuterXml);

            foreach (var resource in bundle.Entry)
            {
                // Entries of any other resource type are dropped before parsing.
                if (resource.Resource.TypeName == "Patient" ||
                    resource.Resource.TypeName == "Practitioner" ||
                    resource.Resource.TypeName == "Observation" ||
                    resource.Resource.TypeName == "Device")
                {
                    resources.Add(resource.Resource);
                }

            }

            return resources;
        }
    }
}

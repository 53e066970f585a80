/*
 * Builds a FHIR transaction bundle from the current patient's latest blood pressure readings and
 * saves it as an XML file; the same bundle can later be sent to a FHIR server. ExportBundleXml
 * loads the latest data table and creates practitioner, patient, device, value set and observation
 * resources through the private builders. It wraps each resource in a PUT entry and keeps the
 * bundle in a static field. SendBundleToServerAsync reads that field, so it only has something to
 * send after an export. The observation builders map each data row to one Observation or to a
 * cross-linked pair, pick body sites with getBodySite, and add components from the numeric
 * columns, where "---" marks a value that was not measured.
 */
using Hl7.Fhir.Model;
using Hl7.Fhir.Rest;
using Hl7.Fhir.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Xml;
using WatchBPOffice;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary.FHIR
{
    /// <summary>
    /// State lives in static fields, so each export replaces the bundle and data table left by the
    /// previous export.
    /// </summary>
    public static class FhirExport
    {
        const string uuidPre = "urn:uuid:";
        /// <summary>
        /// Holds the bundle from the most recent ExportBundleXml call; it is null until an export
        /// has run, and SendBundleToServerAsync sends whatever it holds.
        /// </summary>
        static Bundle bundle;
        /// <summary>
        /// Exposes the constant base URL from which every fullUrl, device reference and
        /// related-observation reference in the bundle is built.
        /// </summary>
        public static string Endpoint { get { return endPoint; } }
        /// <summary>
        /// Serves as the ValueSet id, the device manufacturer and the value set publisher.
        /// ExportBundleXml also repeats this text literally in the value set's fullUrl, so the two
        /// must be changed together.
        /// </summary>
        const string valueSetName = "Vallerix";
        /// <summary>
        /// A single DataSet is reused across exports; ExportBundleXml clears it and adds one fresh
        /// table, so it only ever holds the latest export's rows.
        /// </summary>
        static DataSet latestData = new DataSet();
        const string endPoint = "http://fhirtest.uhn.ca/baseDstu2/";
        /// <summary>
        /// Lists the measurement-site combinations a row can map to. getBodySite picks one per row,
        /// and getObservationResources emits a single Observation for the one-arm sites and a
        /// linked pair for the other sites.
        /// </summary>
        public enum BodySiteEnum
        {
            LeftBrachial,
            RightBrachial,
            TwoArms,
            LeftAnkleRightBrachial,
            LeftAnkleLeftBrachial,
            RightAnkleRightBrachial,
            RightAnkleLeftBrachial
        }
        /// <summary>
        /// These suffixes are appended to a row's uuid to form each Observation's identifier and
        /// id. Concatenation uses the member name, so uuid "abc" with LB gives "abcLB".
        /// </summary>
        enum BodySiteAbbrevEnum
        {
            LB,
            LA,
            RB,
            RA
        }

        /// <summary>
        /// Builds the bundle and writes it to fileName. patientInfo supplies the patient and
        /// physician resources, but the data rows and the observation subject display come from
        /// AppManager's current patient, so both must refer to the same person.
        /// </summary>
        public static void ExportBundleXml(string fileName, Info patientInfo)
        {
            bundle = new Bundle();
            latestData.BeginInit();
            // Clearing first leaves exactly one table, so getObservationResources, which walks
            // every table, sees only the rows loaded for this export.
            latestData.Tables.Clear();
            latestData.Tables.Add(AppManager.dataManager.GetLatestData(AppManager.infoManager.CurrentPatient.Id, AppManager.programSetting.DeviceVer));
            // A blank physician id throws ArgumentNullException. By this point the static bundle
            // has already been replaced by an empty one and latestData has been reloaded, so a
            // failed export leaves nothing from an earlier export to send.
            if (string.IsNullOrWhiteSpace(patientInfo.Physician.Id)) throw new ArgumentNullException();
            // The practitioner entry is built first because the patient's care-provider reference
            // needs its fullUrl.
            var practitioner = getEntryByResourceTypeAndId(endPoint + "Practitioner/" + patientInfo.Physician.Id, patientInfo.Physician.Id, getPractitionerResource(patientInfo.Physician));
            var patient = getEntryByResourceTypeAndId(endPoint + "Patient/" + patientInfo.Id, patientInfo.Id, getPatientResource(patientInfo, practitioner.FullUrl));

            // Each device version found in the stored readings gets one Device entry whose id is a
            // fixed prefix plus the version text. The text is parsed into DeviceVerEnum, so a name
            // that is not a member makes Enum.Parse throw ArgumentException.
            var devices = new List<Bundle.EntryComponent>();
            var devicelist = AppManager.dataManager.GetUsedDevicesFromDb();
            foreach (var device in devicelist)
            {
                devices.Add(getEntryByResourceTypeAndId(endPoint + "Device/WatchBPOffice" + device, "WatchBPOffice" + device, getDeviceResource((ProgramSetting.DeviceVerEnum)Enum.Parse(typeof(ProgramSetting.DeviceVerEnum), device))));
            }
            // The value set entry must exist before the observations are built, because their
            // extra component codings use its fullUrl as their system.
            var valueset = getEntryByResourceTypeAndId(endPoint + "ValueSet/Vallerix", valueSetName, getValueSetResource());

            // The observations reference the patient and the value set by fullUrl, so both entries
            // are created before this call.
            var observationResouces = getObservationResources(latestData, patient.FullUrl, valueset.FullUrl);
            var observation = new List<Bundle.EntryComponent>();
            foreach (var observationResource in observationResouces)
            {
                // The first identifier value, the row uuid plus a limb suffix, becomes the
                // resource id, for example "Observation/abcLB". Two observations sharing an
                // identifier would therefore produce two PUTs to the same URL.
                observation.Add(getEntryByResourceTypeAndId(endPoint + "Observation/" + observationResource.Identifier[0].Value, observationResource.Identifier[0].Value, observationResource));
            }
            // The bundle lists its entries in this order: patient, practitioner, value set, then
            // the devices and the observations, each group only when it is non-empty.
            bundle.Entry.AddRange(new List<Bundle.EntryComponent> { patient, practitioner, valueset });
            if (devices.Count > 0) bundle.Entry.AddRange(devices);
            if (observation.Count > 0) bundle.Entry.AddRange(observation);

            // SummaryType.False serializes every element. The XML is then parsed into an
            // XmlDocument and saved, which overwrites any existing file with the same name.
            string xml = FhirSerializer.SerializeResourceToXml(bundle, SummaryType.False);
            var xdoc = new XmlDocument();
            xdoc.LoadXml(xml);

            xdoc.Save(fileName);
        }
        /// <summary>
        /// Sends the bundle from the last export as one FHIR transaction and returns the fullUrl of
        /// each entry in the server's reply bundle. The endpoint argument only selects the server;
        /// the URLs inside the bundle still use the endPoint constant.
        /// </summary>
        public static async Task<List<string>> SendBundleToServerAsync(string endpoint)
        {
            FhirClient client = new FhirClient(endpoint, false);
            var entries = new List<string>();
            // The blocking Transaction call runs on a thread-pool thread so the caller is not held
            // up; an exception thrown there is rethrown at this await.
            await Task.Run(() =>
            {
                Bundle result = client.Transaction(bundle);
                foreach (var entry in result.Entry)
                {
                    // entries is filled only inside the task, but the await completes before the
                    // list is returned, so the caller sees it complete.
                    entries.Add(entry.FullUrl);
                }
            });
            return entries;
        }

        /// <summary>
        /// Builds a create entry: a POST whose request URL is just the resource type name, so the
        /// server assigns the id rather than the bundle.
        /// </summary>
        private static Bundle.EntryComponent getEntryByResourceType(string fullUrl, Resource resource)
        {

            Bundle.EntryComponent result =
               new Bundle.EntryComponent
               {
                   FullUrl = fullUrl,
                   Request = new Bundle.RequestComponent()
                   {
                       Method = Bundle.HTTPVerb.POST,
                       Url = resource.TypeName
                   },
                   Resource = resource
               };
            return result;
        }
        /// <summary>
        /// Builds an update entry: a PUT to "Type/id", for example "Patient/123". Sending a later
        /// bundle with the same ids therefore targets the same server resources instead of adding
        /// new ones.
        /// </summary>
        private static Bundle.EntryComponent getEntryByResourceTypeAndId(string fullUrl, string id, Resource resource)
        {
            Bundle.EntryComponent result =
                new Bundle.EntryComponent
                {
                    FullUrl = fullUrl,
                    Request = new Bundle.RequestComponent()
                    {
                        Method = Bundle.HTTPVerb.PUT,
                        Url = resource.TypeName + "/" + id
                    },
                    Resource = resource
                };
            return result;
        }
        /// <summary>
        /// Builds an active Patient with one usual identifier holding info.Id, one name, a gender
        /// and a single care-provider reference to practitionerRefUrl.
        /// </summary>
        private static Hl7.Fhir.Model.Patient getPatientResource(Info info, string practitionerRefUrl)
        {
            Hl7.Fhir.Model.Patient result = new Hl7.Fhir.Model.Patient()
            {
                Active = true
            };
            var date = Convert.ToString(info.DOB);
            string sDob = "";
            string year = "", month = "", day = "";
            string str = "/";
            // TransferDOBformat returns the reformatted birth date and also hands back its year,
            // month and day parts, which the fallback below reuses.
            sDob = DOBformat.TransferDOBformat(date, out year, out month, out day);
            try
            {
                result.BirthDate = sDob;
            }
            catch (Exception)
            {
                sDob = string.Format("{0}{1}{2}{3}{4}", year, str, month, str, day);
                result.BirthDate = sDob;
            }

            var identifier = new Identifier();
            identifier.Use = Identifier.IdentifierUse.Usual;
            identifier.Value = info.Id;

            HumanName name = new HumanName();
            name.Family = new List<string> { info.Surname };
            name.Given = new List<string> { info.Name };
            // The reference URL comes from the argument, but the display text is the current
            // patient's physician from AppManager, written as given name then surname.
            var carevRef = new ResourceReference()
            {
                Reference = practitionerRefUrl,
                Display = string.Format("{0} {1}", AppManager.infoManager.CurrentPatient.Physician.Name, AppManager.infoManager.CurrentPatient.Physician.Surname)
            };
            // Only the exact lowercase string "female" maps to Female; any other value, including
            // "Female" or an empty string, maps to Male.
            if (info.Sex == "female")
                result.Gender = AdministrativeGender.Female;
            else result.Gender = AdministrativeGender.Male;
            result.Identifier = new List<Identifier> { identifier };
            result.Name = new List<HumanName> { name };
            result.CareProvider = new List<ResourceReference> { carevRef };
            return result;
        }
        /// <summary>
        /// Builds a Practitioner with one name and one usual identifier holding the physician id.
        /// Name takes a single HumanName here, while Patient.Name takes a list.
        /// </summary>
        private static Practitioner getPractitionerResource(Physician physician)
        {
            Practitioner resource = new Practitioner();
            HumanName name = new HumanName();
            name.Family = new List<string> { physician.Surname };
            name.Given = new List<string> { physician.Name };
            var identifier = new Identifier();
            identifier.Use = Identifier.IdentifierUse.Usual;
            identifier.Value = physician.Id;
            resource.Name = name;
            resource.Identifier = new List<Identifier> { identifier };
            return resource;
        }
        /// <summary>
        /// Builds a Device typed with the SNOMED CT non-invasive blood pressure monitor code and
        /// marked available. Its model text is a fixed prefix plus the enum member name, matching
        /// the id suffix ExportBundleXml uses.
        /// </summary>
        private static Device getDeviceResource(WatchBPOfficeLibrary.Setting.ProgramSetting.DeviceVerEnum deviceName)
        {
            Device resource = new Device();
            var concept = new CodeableConcept()
            {
                Coding = new List<Coding>{ new Coding()
                {
                    System="http://snomed.info/sct",
                    Code="258057004",
                    Display="Non-invasive blood pressure monitor"
                }}
            };
            resource.Type = concept;
            resource.Status = Device.DeviceStatus.Available;
            resource.Model = "WatchBPOffice " + deviceName.ToString();
            resource.Manufacturer = valueSetName;
            resource.Contact = new List<ContactPoint> { new ContactPoint()
            {
                System=ContactPoint.ContactPointSystem.Other,
                Value="http://www.vallerix.com/"
            }
            };
            return resource;
        }

        /// <summary>
        /// Turns each usable row of every table into Observation resources that reference the
        /// patient and, through their extra codings, the value set. The body site from getBodySite
        /// decides whether a row yields one observation or a cross-linked pair.
        /// </summary>
        private static List<Observation> getObservationResources(DataSet AllData, string patientRefUrl, string valueSetUrl)
        {
            var observationResouces = new List<Observation>();
            foreach (DataTable record in AllData.Tables)
            {
                if (record.Rows.Count > 0)
                {
                    foreach (DataRow row in record.Rows)
                    {
                        // Rows with a blank Date and rows whose Item is "Avg." are skipped. Every
                        // other row needs a Date that Convert.ToDateTime can parse under the
                        // current culture, otherwise a FormatException ends the whole export.
                        if (string.IsNullOrWhiteSpace(row["Date"].ToString()) || row["Item"].ToString() == ("Avg."))
                        { }
                        else
                        {
                            // The reading's local time is written with the machine's offset.
                            var dtConverter = Convert.ToDateTime(row["Date"].ToString());
                            // Uses the same prefix as the Device fullUrls in ExportBundleXml, so
                            // the row's DeviceVer text selects which device entry the observation
                            // points at.
                            var deviceUrl = endPoint + "Device/WatchBPOffice" + row["DeviceVer"].ToString();

                            CodeableConcept concept;
                            // In every paired case the first observation takes the L* columns and
                            // the second takes the R* columns. For the ankle combinations this
                            // means the arm reading is read from the L* columns and the ankle
                            // reading from the R* columns.
                            switch (getBodySite(row["Remark"].ToString(), row["LSys"].ToString(), row["RSys"].ToString()))
                            {
                                case BodySiteEnum.LeftAnkleLeftBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "72098002",
                                        Display = "Left brachial"
                                    });
                                    // For example, a local time of 14:05:09 at UTC+2 is written as
                                    // "...T14:05:09+02:00": "zz" writes the signed two-digit hour
                                    // offset and ":00" is literal text.
                                    var LBob = getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LB, deviceUrl);
                                    // The HasMember link targets the partner observation as
                                    // endPoint followed by the partner's uuid-plus-suffix
                                    // identifier; the partner carries the mirror link back.
                                    LBob.Related = new List<Observation.RelatedComponent> {
                                        new Observation.RelatedComponent()
                                        {
                                            Type=Observation.ObservationRelationshipType.HasMember,
                                            Target=new ResourceReference()
                                            {
                                                Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.LA
                                            }
                                        }};

                                    observationResouces.Add(LBob);

                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "241784008",
                                        Display = "Left ankle"
                                    });
                                    // The ankle observation reuses the row's uuid with the LA
                                    // suffix, so the two halves of a pair differ only by suffix.
                                    var LAob = getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LA, deviceUrl);
                                    LAob.Related = new List<Observation.RelatedComponent>
                                    {
                                     new Observation.RelatedComponent()
                                     {
                                         Type=Observation.ObservationRelationshipType.HasMember,
                                         Target=new ResourceReference()
                                         {
                                         Reference=endPoint+row["uuid"].ToString()+BodySiteAbbrevEnum.LB
                                         }
                                     }};
                                    observationResouces.Add(LAob);
                                    break;
                                // Same as the previous case except that the arm half is right
                                // brachial with the RB suffix; the ankle half keeps the left-ankle
                                // coding and the LA suffix.
                                case BodySiteEnum.LeftAnkleRightBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "368209003",
                                        Display = "Right brachial"
                                    });
                                    var RBob = getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RB, deviceUrl);
                                    RBob.Related = new List<Observation.RelatedComponent> {
                                        new Observation.RelatedComponent()
                                        {
                                            Type=Observation.ObservationRelationshipType.HasMember,
                                            Target=new ResourceReference()
                                            {
                                                Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.LA
                                            }
                                        }};

                                    observationResouces.Add(RBob);

                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "241784008",
                                        Display = "Left ankle"
                                    });

                                    var RAob = getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LA, deviceUrl);
                                    RAob.Related = new List<Observation.RelatedComponent>
                                    {
                                     new Observation.RelatedComponent()
                                     {
                                         Type=Observation.ObservationRelationshipType.HasMember,
                                         Target=new ResourceReference()
                                         {
                                         Reference=endPoint+row["uuid"].ToString()+BodySiteAbbrevEnum.RB
                                         }
                                     }};

                                    observationResouces.Add(RAob);
                                    break;
                                // Single-site readings produce one observation with no Related
                                // links.
                                case BodySiteEnum.LeftBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "72098002",
                                        Display = "Left brachial"
                                    });
                                    observationResouces.Add(getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl,
                                        dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LB, deviceUrl));
                                    break;
                                // The right-ankle combinations use the right-ankle SNOMED coding
                                // and the RA suffix for the second observation.
                                case BodySiteEnum.RightAnkleLeftBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "72098002",
                                        Display = "Left brachial"
                                    });
                                    var LB = getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LB, deviceUrl);
                                    LB.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                    Type=Observation.ObservationRelationshipType.HasMember,
                                    Target=new ResourceReference() {  Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.RA } }};

                                    observationResouces.Add(LB);

                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "241699003",
                                        Display = "Right ankle"
                                    });

                                    var RA = getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RA, deviceUrl);
                                    RA.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                        Type=Observation.ObservationRelationshipType.HasMember,
                                        Target=new ResourceReference() { Reference= endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.LB } }};

                                    observationResouces.Add(RA);

                                    break;
                                case BodySiteEnum.RightAnkleRightBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "368209003",
                                        Display = "Right brachial"
                                    });
                                    var LBo = getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RB, deviceUrl);
                                    LBo.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                        Type=Observation.ObservationRelationshipType.HasMember,
                                        Target=new ResourceReference() {  Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.RA } }};

                                    observationResouces.Add(LBo);

                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "241699003",
                                        Display = "Right ankle"
                                    });

                                    var RAo = getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RA, deviceUrl);
                                    RAo.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                        Type=Observation.ObservationRelationshipType.HasMember,
                                        Target=new ResourceReference() { Reference= endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.RB } }};


                                    observationResouces.Add(RAo);
                                    break;
                                case BodySiteEnum.RightBrachial:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "368209003",
                                        Display = "Right brachial"
                                    });
                                    observationResouces.Add(getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl,
                                        dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RB, deviceUrl));
                                    break;
                                // Both arms were measured: a left brachial and a right brachial
                                // observation, with suffixes LB and RB, each linking to the other.
                                case BodySiteEnum.TwoArms:
                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "72098002",
                                        Display = "Left brachial"
                                    });
                                    var RBo = getObservation(getLeftBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.LB, deviceUrl);
                                    RBo.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                        Type=Observation.ObservationRelationshipType.HasMember,
                                        Target=new ResourceReference() {  Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.RB } }};

                                    observationResouces.Add(RBo);

                                    concept = new CodeableConcept();
                                    concept.Coding.Add(new Coding()
                                    {
                                        System = "http://snomed.info/sct",
                                        Code = "368209003",
                                        Display = "Right brachial"
                                    });
                                    var LBoo = getObservation(getRightBPDataComponents(row, valueSetUrl), concept, patientRefUrl, dtConverter.ToString("yyyy-MM-ddTHH:mm:sszz:00"), row["uuid"].ToString() + BodySiteAbbrevEnum.RB, deviceUrl);
                                    LBoo.Related = new List<Observation.RelatedComponent> { new Observation.RelatedComponent() {
                                        Type=Observation.ObservationRelationshipType.HasMember,
                                        Target=new ResourceReference() {  Reference=endPoint + row["uuid"].ToString() + BodySiteAbbrevEnum.LB } }};
                                    observationResouces.Add(LBoo);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return observationResouces;
        }
        /// <summary>
        /// Assembles one final Observation with a body site, the effective time text, one usual
        /// identifier, a subject reference to the patient, an optional device reference and the
        /// given components.
        /// </summary>
        private static Observation getObservation(List<Observation.ComponentComponent> components, CodeableConcept bodySite,
            string patientRefUrl, string recordDatetime, string uuid, string deviceRefUrl)
        {
            var observation = new Observation();
            observation.Status = Observation.ObservationStatus.Final;
            observation.BodySite = bodySite;
            observation.Effective = new FhirDateTime() { Value = recordDatetime };

            var identifier = new Identifier();
            identifier.Use = Identifier.IdentifierUse.Usual;
            identifier.Value = uuid;
            observation.Identifier = new List<Identifier> { identifier };

            // The subject display comes from AppManager's current patient in "given, surname"
            // form, not from the arguments.
            ResourceReference referenceSubject = new ResourceReference
            {
                Reference = patientRefUrl,
                Display = string.Format(string.Format("{0}, {1}",
                AppManager.infoManager.CurrentPatient.Name, AppManager.infoManager.CurrentPatient.Surname))
            };

            observation.Subject = referenceSubject;

            // The last URL segment is the device id. For example,
            // ".../Device/WatchBPOfficeEmpty", the readings imported from the old files, gets no
            // Device reference, and every other device does.
            var split = deviceRefUrl.Split('/');
            if (split[split.Length - 1] != "WatchBPOffice" + DeviceNameEnum.Empty.ToString())
            {
                ResourceReference refereDevice = new ResourceReference() { Reference = deviceRefUrl, Display = split[split.Length - 1] };
                observation.Device = refereDevice;
            }
            // Components keep the caller's order: the five base values first, then any ABI,
            // interarm, central and atrial fibrillation components.
            foreach (var component in components)
            {
                observation.Component.Add(component);
            }
            return observation;
        }
        /// <summary>
        /// Builds the local code set for the interarm and central measurements.
        /// getSpecificDataComponents uses the same codes and display texts, with the system set to
        /// this value set's fullUrl, so the two must stay in step.
        /// </summary>
        private static ValueSet getValueSetResource()
        {
            var resource = new ValueSet()
            {
                Status = ConformanceResourceStatus.Active,
                Publisher = valueSetName,
                Contact = new List<ValueSet.ContactComponent> {
                new ValueSet.ContactComponent(){
                    Telecom=new List<ContactPoint>
                    {
                        new ContactPoint()
                        {
                            System=ContactPoint.ContactPointSystem.Other,
                            Value="www.vallerix.com"
                        }
                    }
                }},
                Name = "WatchBP Office terminologies",
                Description = "This is a value set that includes codes for WatchBP office.",
                Compose = new ValueSet.ComposeComponent { Include = new List<ValueSet.ConceptSetComponent>() },
            };

            var deviceValues = new List<ValueSet.ConceptReferenceComponent> {
                new ValueSet.ConceptReferenceComponent(){Code="0001",Display="sIAD (Systolic interarm blood pressure difference)"},
                new ValueSet.ConceptReferenceComponent(){Code="0002",Display="dIAD (Diastolic interarm blood pressure difference)"},
                new ValueSet.ConceptReferenceComponent(){Code="0003",Display="cSys (Central systolic blood pressure)"},
                new ValueSet.ConceptReferenceComponent(){Code="0004",Display="cDia (Central diastolic blood pressure)"},
                new ValueSet.ConceptReferenceComponent(){Code="0005",Display="cPP (Central pulse pressure)"}
        };
            resource.Compose.Include.Add(new ValueSet.ConceptSetComponent()
            {
                Concept = deviceValues
            });
            return resource;
        }

        /// <summary>
        /// Wraps one coded value in a component. A boxed double becomes a Quantity, with a unit
        /// only when unit is not blank; a bool becomes a Y/N coding; any other type leaves a
        /// component with a code but no value.
        /// </summary>
        private static Observation.ComponentComponent getObservationComponent(Coding coding, string unit, object value)
        {

            var component = new Observation.ComponentComponent();
            var bp_concept = new CodeableConcept();
            component.Code = bp_concept;
            component.Code.Coding.Add(coding);
            if (value is double)
            {
                var quantity = new Quantity();
                if (!string.IsNullOrWhiteSpace(unit))
                    quantity.Unit = unit;
                // Convert.ToDecimal throws OverflowException for a double NaN or infinity.
                quantity.Value = Convert.ToDecimal(value);
                component.Value = quantity;
            }
            else if (value is bool)
            {
                // The coding system and display are fixed; only the code changes, Y for true and N
                // for false.
                var ResultValue = new Coding() { System = "http://hl7.org/fhir/ValueSet/v2-0136", Display = "v2 Yes/no Indicator" };
                if ((bool)value)
                    ResultValue.Code = "Y";
                else ResultValue.Code = "N";
                var conceptResultValue = new CodeableConcept()
                {
                    Coding = new List<Coding> { ResultValue },
                };
                component.Value = conceptResultValue;
            }
            return component;
        }
        /// <summary>
        /// Builds five base components from the left columns (systolic, diastolic, mean and pulse
        /// pressure) plus heart rate from the shared Pulse column, then appends the row-wide
        /// extras. Each of these columns must convert to double, so "---" here throws
        /// FormatException.
        /// </summary>
        private static List<Observation.ComponentComponent> getLeftBPDataComponents(DataRow row, string valueSetUrl)
        {
            var left_sbp_comp = getObservationComponent(new Coding()
            { System = "http://loinc.org", Code = "8480-6", Display = "Systolic blood pressure" }, "mm[Hg]", Convert.ToDouble(row["LSys"]));
            var left_dbp_comp = getObservationComponent(new Coding()
            { System = "http://loinc.org", Code = "8462-4", Display = "Diastolic blood pressure" }, "mm[Hg]", Convert.ToDouble(row["LDia"]));
            var left_mbp_comp = getObservationComponent(new Coding() { System = "http://loinc.org", Code = "8478-0", Display = "Mean blood pressure" }, "mm[Hg]", Convert.ToDouble(row["LMAP"]));
            var left_pp_comp = getObservationComponent(new Coding() { System = "http://snomed.info/sct", Code = "87179004", Display = "Pulse pressure" }, "mm[Hg]", Convert.ToDouble(row["LPP"]));
            var left_hr_comp = getObservationComponent(new Coding() { System = "http://loinc.org", Code = "8867-4", Display = "Heart rate" }, "bpm", Convert.ToDouble(row["Pulse"]));
            var components = new List<Observation.ComponentComponent> { left_sbp_comp, left_dbp_comp, left_mbp_comp, left_pp_comp, left_hr_comp };
            var additionComponents = getSpecificDataComponents(row, valueSetUrl);
            if (additionComponents.Count > 0)
                components.AddRange(additionComponents);
            return components;
        }
        /// <summary>
        /// Mirrors the left builder with the R* columns but the same Pulse column and the same
        /// extras. As a result, both halves of a pair carry the same heart rate and the same extra
        /// components.
        /// </summary>
        private static List<Observation.ComponentComponent> getRightBPDataComponents(DataRow row, string valueSetUrl)
        {
            var right_sbp_comp = getObservationComponent(new Coding()
            { System = "http://loinc.org", Code = "8480-6", Display = "Systolic blood pressure" }, "mm[Hg]", Convert.ToDouble(row["RSys"]));
            var right_dbp_comp = getObservationComponent(new Coding()
            { System = "http://loinc.org", Code = "8462-4", Display = "Diastolic blood pressure" }, "mm[Hg]", Convert.ToDouble(row["RDia"]));
            var right_mbp_comp = getObservationComponent(new Coding() { System = "http://loinc.org", Code = "8478-0", Display = "Mean blood pressure" }, "mm[Hg]", Convert.ToDouble(row["RMAP"]));
            var right_pp_comp = getObservationComponent(new Coding() { System = "http://snomed.info/sct", Code = "87179004", Display = "Pulse pressure" }, "mm[Hg]", Convert.ToDouble(row["RPP"]));
            var right_hr_comp = getObservationComponent(new Coding() { System = "http://loinc.org", Code = "8867-4", Display = "Heart rate" }, "bpm", Convert.ToDouble(row["Pulse"]));
            var components = new List<Observation.ComponentComponent> { right_sbp_comp, right_dbp_comp, right_mbp_comp, right_pp_comp, right_hr_comp };
            var additionComponents = getSpecificDataComponents(row, valueSetUrl);
            if (additionComponents.Count > 0)
                components.AddRange(additionComponents);
            return components;
        }

        /// <summary>
        /// Collects the row-level extra components; "---" in a checked column means not measured
        /// and skips its components.
        /// </summary>
        private static List<Observation.ComponentComponent> getSpecificDataComponents(DataRow row, string valueSetUrl)
        {
            var components = new List<Observation.ComponentComponent>();
            if (row["AbiIndex"].ToString() != "---")
            {
                components.Add(getObservationComponent(new Coding()
                {
                    System = "http://snomed.info/sct",
                    Code = "446841001",
                    Display = "Ankle brachial pressure index"
                }, "", Convert.ToDouble(row["AbiIndex"])));
            }
            // A non-"---" sIAD is taken to mean dIAD is present too, so dIAD is converted without
            // its own check.
            if (row["sIAD"].ToString() != "---")
            {
                components.Add(getObservationComponent(new Coding()
                { System = valueSetUrl, Code = "0001", Display = "sIAD (Systolic interarm blood pressure difference)" }, "", Convert.ToDouble(row["sIAD"])));
                components.Add(getObservationComponent(new Coding()
                { System = valueSetUrl, Code = "0002", Display = "dIAD (Diastolic interarm blood pressure difference)" }, "", Convert.ToDouble(row["dIAD"])));
            }
            // The central values are skipped when cSys is "---" or "Err"; whenever cSys passes,
            // cDia and cPP are converted as well.
            if (row["cSys"].ToString() != "---" && row["cSys"].ToString() != "Err")
            {
                components.Add(getObservationComponent(new Coding()
                { System = valueSetUrl, Code = "0003", Display = "cSys (Central systolic blood pressure)" }, "mm[Hg]", Convert.ToDouble(row["cSys"])));
                components.Add(getObservationComponent(new Coding()
                { System = valueSetUrl, Code = "0004", Display = "cDia (Central diastolic blood pressure)" }, "mm[Hg]", Convert.ToDouble(row["cDia"])));
                components.Add(getObservationComponent(new Coding()
                { System = valueSetUrl, Code = "0005", Display = "cPP (Central pulse pressure)" }, "mm[Hg]", Convert.ToDouble(row["cPP"])));
            }
            // Remark "1" adds an atrial fibrillation component with the value true, coded Y. No N
            // component is ever written, and rows whose Remark holds a body-site name never get
            // this component.
            if (row["Remark"].ToString() == "1")
            {
                components.Add(getObservationComponent(new Coding()
                {
                    System = "http://snomed.info/sct",
                    Code = "49436004",
                    Display = "Atrial fibrillation"
                }, "", true));
            }
            return components;
        }

        /// <summary>
        /// An exact match of remark to one of the four ankle combinations wins first. Otherwise the
        /// systolic columns decide: both not "---" gives TwoArms, only LSys gives LeftBrachial, and
        /// anything else gives RightBrachial.
        /// </summary>
        private static BodySiteEnum getBodySite(string remark, string LSys, string RSys)
        {
            // For example, remark "1" with LSys "120" and RSys "---" gives LeftBrachial; the same
            // remark with RSys "118" gives TwoArms.
            if (remark == BodySiteEnum.LeftAnkleLeftBrachial.ToString()) return BodySiteEnum.LeftAnkleLeftBrachial;
            else if (remark == BodySiteEnum.LeftAnkleRightBrachial.ToString()) return BodySiteEnum.LeftAnkleRightBrachial;
            else if (remark == BodySiteEnum.RightAnkleLeftBrachial.ToString()) return BodySiteEnum.RightAnkleLeftBrachial;
            else if (remark == BodySiteEnum.RightAnkleRightBrachial.ToString()) return BodySiteEnum.RightAnkleRightBrachial;
            else if (LSys != "---" && RSys != "---") return BodySiteEnum.TwoArms;
            else if (LSys != "---") return BodySiteEnum.LeftBrachial;
            else return BodySiteEnum.RightBrachial;
        }
    }
}

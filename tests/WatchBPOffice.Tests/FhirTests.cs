/*
 * Exports one stored patient to a FHIR XML bundle, then checks the file three ways: by importing
 * it back, by reading it with the Hl7.Fhir parser, and by posting it to a local FhirServer. The
 * constructor stores the device version, the patient and four readings in time order before
 * exporting. The observations therefore come in that order: two for the first ABI reading, two for
 * the screening reading, one for the central reading and two for the second ABI reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.FHIR;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class FhirTests : TestFolder
    {
        private readonly string file;

        /// <summary>
        /// Exports a patient of the central device with an ABI reading, a screening reading, a
        /// central reading and an ABI reading of the left ankle and right arm, as File > Export does.
        /// </summary>
        public FhirTests()
        {
            // The device version goes into both the settings and the database, and the
            // observations name it as "WatchBPOfficeCentral_Recoder".
            AppManager.programSetting.DeviceVer = ProgramSetting.DeviceVerEnum.Central_Recoder;
            AppManager.dataManager.SaveDeviceVerToDB(ProgramSetting.DeviceVerEnum.Central_Recoder);
            AppManager.infoManager.SaveRecordToDB(NewPatient("P1"));
            AppManager.infoManager.CurrentPatient = AppManager.infoManager.GetInfo("P1");
            // In ABI readings the second pressure pair is the ankle's. The index is set by hand to
            // match 140 / 128 ≈ 1.09.
            Data abi = Reading("P1", Data.MeasureTypesEnum.LeftAnkleLeftBrachial, "3", 1, 128, 82, 140, 84, "2026/12/01 09:00:00");
            abi.ABI = "1.09";
            AppManager.dataManager.SaveRecordToDB(abi);
            Data screen = Reading("P1", Data.MeasureTypesEnum.UpperArm, "1", 1, 142, 90, 131, 85, "2026/12/01 09:10:00");
            screen.sIAD = "11";
            screen.dIAD = "5";
            AppManager.dataManager.SaveRecordToDB(screen);
            // A central reading has no second pair, so it yields a single observation.
            AppManager.dataManager.SaveRecordToDB(Reading("P1", Data.MeasureTypesEnum.Central_LArm, "2", 1, 128, 82, 0, 0, "2026/12/01 09:20:00"));
            abi = Reading("P1", Data.MeasureTypesEnum.LeftAnkleRightBrachial, "3", 1, 130, 80, 95, 60, "2026/12/01 10:00:00");
            abi.ABI = "0.73";
            AppManager.dataManager.SaveRecordToDB(abi);
            file = Path.Combine(folder, "P1.xml");
            FhirExport.ExportBundleXml(file, AppManager.infoManager.CurrentPatient);
        }

        [Fact]
        public void ExportedBundleImportsThePatientAndPhysicianBack()
        {
            // Only the patient and physician are checked; the imported readings are discarded.
            FhirImport.XmlParser(file, out Info info, out List<Data> _);

            Assert.Equal(new[] { "P1", "Anna", "Nowak", "female", "1980/05/07", "D1", "Jan", "Kowalski" },
                new[] { info.Id, info.Name, info.Surname, info.Sex, info.DOB, info.Physician.Id, info.Physician.Name, info.Physician.Surname });
        }

        [Fact]
        public void ObservationsCarryTheBodySitesAndComponentsTheirRowsImply()
        {
            Bundle bundle = new FhirXmlParser().Parse<Bundle>(File.ReadAllText(file));
            // The bundle opens with the patient, physician, value set and device. Every entry uses
            // PUT, which under FHIR creates or updates the resource at its given address.
            Assert.Equal(new[] { "Patient", "Practitioner", "ValueSet", "Device" }, bundle.Entry.Take(4).Select(e => e.Resource.TypeName));
            Assert.All(bundle.Entry, e => Assert.Equal(Bundle.HTTPVerb.PUT, e.Request.Method));

            List<Observation> observations = bundle.Entry.Select(e => e.Resource).OfType<Observation>().ToList();
            string Site(Observation o) => o.BodySite.Coding[0].Display;
            string[] Codes(Observation o) => o.Component.Select(c => c.Code.Coding[0].Code).ToArray();
            // Component 0 holds the systolic value in every observation checked here.
            decimal Sys(Observation o) => ((Quantity)o.Component[0].Value).Value.Value;
            void Pair(Observation arm, Observation ankle)
            {
                // Each observation's Related target ends with the other one's identifier, so the
                // link runs both ways.
                Assert.EndsWith(ankle.Identifier[0].Value, arm.Related[0].Target.Reference);
                Assert.EndsWith(arm.Identifier[0].Value, ankle.Related[0].Target.Reference);
            }

            // ABI rows: brachial and ankle, each pointing at its pair, with the ABI.
            Assert.Equal(new[] { "Left brachial", "Left ankle" }, observations.Take(2).Select(Site));
            Assert.Equal(new decimal[] { 128, 140 }, observations.Take(2).Select(Sys));
            Assert.All(observations.Take(2), o => Assert.Equal(Observation.ObservationRelationshipType.HasMember, o.Related[0].Type));
            Pair(observations[0], observations[1]);
            // Skip(5) leaves the last two observations: the second ABI reading, taken on the right
            // arm.
            Assert.Equal(new[] { "Right brachial", "Left ankle" }, observations.Skip(5).Select(Site));
            Assert.Equal(new decimal[] { 130, 95 }, observations.Skip(5).Select(Sys));
            Pair(observations[5], observations[6]);
            Assert.Contains("446841001", Codes(observations[0]));
            Assert.Equal("WatchBPOfficeCentral_Recoder", observations[0].Device.Display);

            // Screening row: both arms with the inter-arm differences.
            Assert.Equal(new[] { "Left brachial", "Right brachial" }, observations.Skip(2).Take(2).Select(Site));
            // The right-arm screening observation carries seven components, in this order.
            Assert.Equal(new[] { "8480-6", "8462-4", "8478-0", "87179004", "8867-4", "0001", "0002" }, Codes(observations[3]));

            // Central row: the measured arm only, with the central pressures.
            Assert.Equal(7, observations.Count);
            Assert.Equal("Left brachial", Site(observations[4]));
            Assert.Empty(observations[4].Related);
            // Skip(5) passes over the arm's first five components, leaving the three central ones.
            Assert.Equal(new[] { "0003", "0004", "0005" }, Codes(observations[4]).Skip(5));

            // Reading times keep their local time with the machine's offset.
            Assert.Equal(new DateTimeOffset(new DateTime(2026, 12, 1, 10, 0, 0)), DateTimeOffset.Parse(((FhirDateTime)observations[5].Effective).Value));
        }

        [Fact]
        public void SendingToTheServerReturnsOneUrlPerEntry()
        {
            // Port 0 lets the system pick a free port. The probe is stopped at once so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = FhirServer.Program.Start(port);
            try
            {
                // .Result blocks until the send completes; one URL is expected for each bundle
                // entry.
                List<string> urls = FhirExport.SendBundleToServerAsync("http://127.0.0.1:" + port + "/").Result;

                Assert.Equal(new FhirXmlParser().Parse<Bundle>(File.ReadAllText(file)).Entry.Count, urls.Count);
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                server.Stop();
            }
        }
    }
}

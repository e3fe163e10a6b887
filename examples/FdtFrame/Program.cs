using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using DTMFEW530FEx630PA.Bo.DTMBO;
using uDTM.DataTypes;
using uDTMBase.Common;
using uDTMBase.DeviceDtm;

namespace FdtFrame
{
    /// <summary>
    /// Plays the FDT frame for one device DTM: creates it, gives it an online communication to the
    /// stand-in PROFIBUS device, loads its stored state, asks for its parameters, the data of each
    /// channel it lists and its printed parameters, and prints each answer.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The DTMs the frame can host, by the name given as argument. The name also names the
        /// device's records (Devices/name.txt) and the DTM's stored state (Devices/name.state.xml).
        /// The XNX DTM is created from the folder it is installed in (XNXUniversalTransmitter/, with
        /// its AppData), as a frame finds it.
        /// </summary>
        private static readonly Dictionary<string, Func<UDeviceDtm>> _Dtms = new Dictionary<string, Func<UDeviceDtm>>()
        {
            { "FEW530FEx630PA", () => new FEW530FEx630PADtm() },
            { "XNXUniversalTransmitter", () => (UDeviceDtm)Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "XNXUniversalTransmitter", "XNXUniversalTransmitterDTM.Bo.DTMBO.dll")).CreateInstance("XNXUniversalTransmitterDTM.Bo.DTMBO.XNXUniversalTransmitterDtm") },
        };

        /// <summary>
        /// Runs the frame for the DTM named by the first argument (default FEW530FEx630PA).
        /// </summary>
        public static int Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "FEW530FEx630PA";
            if (!_Dtms.ContainsKey(name))
            {
                Console.WriteLine($"Unknown DTM {name}; known: {string.Join(", ", _Dtms.Keys)}");
                return 1;
            }
            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Devices");
            ProfibusDevice.ProfibusDevice device = ProfibusDevice.ProfibusDevice.FromFile(Path.Combine(folder, name + ".txt"));
            List<PersistantStorage> state;
            using (StreamReader reader = new StreamReader(Path.Combine(folder, name + ".state.xml")))
            {
                state = (List<PersistantStorage>)new XmlSerializer(typeof(List<PersistantStorage>)).Deserialize(reader);
            }

            using (UDeviceDtm dtm = _Dtms[name]())
            {
                Console.WriteLine($"Initialize (FDI server, package instance): {dtm.Initialize(new FrameContainer(), new FrameOnlineCommunication(device))}");
                Console.WriteLine($"Load (stored state): {dtm.Load(state)}");
                string parameters = dtm.GetParameters(string.Empty);
                Print("GetParameters", parameters);
                foreach (ChannelReference channel in Serializer<DTMParameters>.Deserialize(parameters)?.DtmDevice.ChannelReferences?.ChannelReference ?? new List<ChannelReference>())
                {
                    Print($"GetChannelData {channel.Idref}", dtm.GetChannelData(string.Empty, "Profibus DP/V1", channel.Idref));
                }
                Print("GetParameters again, its bus master configuration data", Serializer<DTMParameters>.Deserialize(dtm.GetParameters(string.Empty))?.DtmDevice.BusMasterConfigurationData);
                if (name == "XNXUniversalTransmitter")
                {
                    Print("GetDocumentation (print online parameters, function 1231)", dtm.GetDocumentation(1231, OperationMode.Online));
                    Print("GetDocumentation (print offline parameters, function 1232)", dtm.GetDocumentation(1232, OperationMode.Offline));
                }
                else
                {
                    Print("GetDocumentation (print, online)", dtm.GetDocumentation(1, OperationMode.Online));
                }
            }
            return 0;
        }

        private static void Print(string request, string answer)
        {
            Console.WriteLine($"--- {request}:");
            Console.WriteLine(answer);
        }
    }
}

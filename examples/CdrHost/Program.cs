using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using CommunicationInterface;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;

namespace CdrHost
{
    /// <summary>
    /// Does the main program's part for the plug-ins: loads a communication method by its DLL name and a PBX
    /// plug-in by brand and model, hands the plug-in its Commonpbxparam, feeds it every raw record the method
    /// receives and prints each StandardBill.
    /// Usage: CdrHost BRAND MODEL METHOD_DLL COMMONPBXPARAM.xml [METHOD PARAMETER ...]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: CdrHost BRAND MODEL METHOD_DLL COMMONPBXPARAM.xml [METHOD PARAMETER ...]");
                return 2;
            }
            IPBX pbx = LoadPbx(args[0], args[1]);
            ICommunication method = LoadMethod(args[2]);
            pbx.GenerateStandardBillEvent += bill => Console.WriteLine(Format(bill));
            method.PBXConnectEvent += s => Console.WriteLine("connect: " + s);
            method.PBXDisconnectEvent += s => Console.WriteLine("disconnect: " + s);
            if (Join(method, pbx, ReadParam(args[3]), args.Skip(4).ToArray()) != 0)
            {
                return 1;
            }
            Console.WriteLine("receiving from " + method.Name + " for " + pbx.CurrentBrand + " " + pbx.CurrentModel + "; Enter (or end of input) stops");
            Console.ReadLine();
            method.StopReceiveBill();
            method.DisposeCommunication();
            pbx.Dispose();
            return 0;
        }

        /// <summary>The communication method named by its DLL name, as DataBaseFactory loads its classes.</summary>
        public static ICommunication LoadMethod(string dllName)
        {
            return (ICommunication)Assembly.Load(dllName).CreateInstance(dllName + ".CommunicationMethod");
        }

        /// <summary>The IPBX class of the PBX*.dll beside this program whose Brand and Model list fit.</summary>
        public static IPBX LoadPbx(string brand, string model)
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "PBX*.dll"))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => typeof(IPBX).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
                {
                    IPBX pbx = (IPBX)Activator.CreateInstance(type);
                    if (pbx.Brand == brand && pbx.Model.Contains(model))
                    {
                        pbx.CurrentBrand = brand;
                        pbx.CurrentModel = model;
                        return pbx;
                    }
                    pbx.Dispose();
                }
            }
            throw new ArgumentException("no PBX plug-in for " + brand + " " + model);
        }

        public static Commonpbxparam ReadParam(string file)
        {
            using (var reader = File.OpenRead(file))
            {
                return (Commonpbxparam)new XmlSerializer(typeof(Commonpbxparam)).Deserialize(reader);
            }
        }

        /// <summary>Initialises both, wires each raw record into the plug-in and starts receiving.</summary>
        public static int Join(ICommunication method, IPBX pbx, Commonpbxparam param, string[] methodParams)
        {
            pbx.InitialPBX("", param);
            method.GetOriginBillRecordEvent += pbx.ProcessOriginRecord;
            if (method.InitialCommunication(methodParams) != 0)
            {
                Console.Error.WriteLine("the communication method refused its parameters");
            }
            return method.StartReceiveBill();
        }

        public static string Format(StandardBill b)
        {
            return string.Format("{0} {1} ext={2} num={3} trunk={4} {5} {6}-{7} {8}", b.CallDirection, b.InitType, b.ExtensionNum, b.CallNum, b.TrunkNum, b.CallDate, b.StartTime, b.EndTime, b.CallTime);
        }
    }
}

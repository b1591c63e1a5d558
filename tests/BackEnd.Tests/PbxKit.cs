using System;
using System.Collections.Generic;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;

namespace BackEnd.Tests
{
    /// <summary>Builds parser positions and runs raw records through a PBX plug-in as the host does.</summary>
    static class PbxKit
    {
        // Field k of a record split by s.
        public static string Field(char s, int k) { return "S‖" + k + "‖" + s + "‖" + (k + 1) + "‖" + s; }
        // From the k-th s to the end of the record.
        public static string ToEnd(char s, int k) { return "S‖" + k + "‖" + s + "‖0‖"; }
        // len characters from offset off after the k-th s.
        public static string After(char s, int k, int off, int len) { return "O‖" + k + "‖" + s + "‖" + off + "‖" + len; }
        public static string At(int start, int len) { return "A‖" + start + "‖" + len; }

        public static Commonpbxparam Param(Action<Commonpbxparam> set)
        {
            var p = new Commonpbxparam { Second_factor = "1", Callout_bill = true };
            set(p);
            if (p.In_ext_location == "") p.In_ext_location = p.Out_ext_location;
            if (p.In_Trunk_location == "") p.In_Trunk_location = p.Out_Trunk_location;
            return p;
        }

        // "yyyy-MM-dd HH:mm:ss" in field k: date and start time.
        public static void DateTimeIn(Commonpbxparam p, char s, int k)
        {
            p.Year_location = After(s, k, 1, 4); p.Month_location = After(s, k, 6, 2); p.Day_location = After(s, k, 9, 2);
            p.Start_hour_location = After(s, k, 12, 2); p.Start_minute_location = After(s, k, 15, 2); p.Start_second_location = After(s, k, 18, 2);
        }

        public static List<StandardBill> Run(IPBX pbx, string model, Commonpbxparam p, params string[] raws)
        {
            var bills = new List<StandardBill>();
            pbx.ID = 7; pbx.CurrentBrand = pbx.Brand; pbx.CurrentModel = model;
            pbx.InitialPBX("", p);
            pbx.GenerateStandardBillEvent += b => bills.Add(b);
            foreach (var r in raws) pbx.ProcessOriginRecord(r);
            return bills;
        }

        // A host whose handling of the first bill fails, as a failed insert does.
        public static void FailFirstBill(IPBX pbx)
        {
            int seen = 0;
            pbx.GenerateStandardBillEvent += b => { if (seen++ == 0) throw new InvalidOperationException("insert failed"); };
        }

        // direction type ext num trunk date start end duration
        public static string Show(StandardBill b)
        {
            return string.Join(" ", b.CallDirection, b.InitType, b.ExtensionNum, b.CallNum, b.TrunkNum, b.CallDate, b.StartTime, b.EndTime, b.CallTime);
        }

        public static string Year { get { return DateTime.Now.Year.ToString(); } }
    }
}

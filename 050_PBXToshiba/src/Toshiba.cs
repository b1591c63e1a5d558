/*
 * Reassembles the PBX's CRLF-delimited text stream into records, merges related records per trunk
 * and passes the results to a PBXCommon.PBXEdit instance. ProcessOriginRecord buffers incoming
 * text in fullRecord, cuts off one record at a time and branches on its first letter. S records
 * are held in startDic, keyed by trunk. E records add their duration to held records and release
 * them. A records store a password in pwdDic for the next S or N record of the same extension, and
 * N records are forwarded at once. InitialPBX configures the inner instance and subscribes once to
 * its bill event, which is re-raised stamped with this PBX's brand, model and ID.
 */
using System;
using System.Windows.Forms;
using PBXInterface;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXToshiba
{
    /// <summary>
    /// Configuration, the panel and the final handling of each record go to pbxCommon; this class
    /// only adds the record merging below.
    /// </summary>
    public class Toshiba : IPBX, IDisposable
    {
        #region private members
        /// <summary>
        /// Every record that leaves this class goes through this instance's ProcessOriginRecord,
        /// and its bill event is the source of GenerateStandardBillEvent.
        /// </summary>
        IPBX pbxCommon = new PBXCommon.PBXEdit();

        // for same trunk, key is external number(before converted), value is withdrawal account
        // when it is unlogined, backup the record to the dictionary
        // when it is login, restore the passwords from the dictionary 
        private Dictionary<string, string> pwdDic = new Dictionary<string, string>();
        /// <summary>
        /// Key is a trunk number and value is a held S record whose first letter tracks its state:
        /// S as received, G once a ring-confirm record matched its number, H once a single-trunk E
        /// record with a CF number has touched it.
        /// </summary>
        private Dictionary<string, string> startDic = new Dictionary<string, string>();

        // TO staing consist of two parts one is the tranck step another is the ring step
        // the possible process step is 
        // 1. TO programing, trunk originl, ring confirm, TO origin, outbound origin, 
        //    trunk release, outbound release, TO release
        // 2. TO programing, trunk originl, ring confirm, TO origin, outbound origin, 
        //    outbound release, TO release, trunk release,
        // 3. TO programing, trunk originl, TO origin, ring confirm, outbound origin, 
        //    trunk release, outbound release, TO release
        // 4. TO programing, trunk originl, TO origin, ring confirm, outbound origin, 
        //    outbound release, TO release, trunk release
        // 5. TO programing, TO origin, trunk originl, ring confirm, outbound origin, 
        //    trunk release, outbound release, TO release

        // marks the end of a record
        string enterKey = "\r\n";
        /// <summary>
        /// Lets InitialPBX attach its bill handler only on the first call.
        /// </summary>
        int bindCount = 0;
        /// <summary>
        /// Holds text received but not yet cut into records; it starts null, and concatenating null
        /// with a string yields the string.
        /// </summary>
        private string fullRecord;
        #endregion

        #region public members

        public event Action<string> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            fullRecord = fullRecord + originRecord;

            // Runs while at least two CRLFs are buffered; with none both indices are -1 and with
            // one they are equal, so a partial record waits for the next call.
            while (fullRecord.IndexOf(enterKey) != fullRecord.LastIndexOf(enterKey))
            {
                int index = fullRecord.IndexOf(enterKey);
                int nextIndex = index + enterKey.Length;
                string remainStr = fullRecord.Substring(nextIndex);

                int nextNextIndex = remainStr.IndexOf(enterKey) + nextIndex;
                // Each record runs from the buffer start through the second CRLF, so one pass
                // consumes two CRLF-terminated lines; for "S1\r\nx\r\nE2" the record is
                // "S1\r\nx\r\n" and "E2" stays buffered.
                string record = fullRecord.Substring(0, (nextNextIndex + enterKey.Length));
                


                #region process the natual line to meet the rule
                bool isContinue = true;
                if (record.StartsWith("S"))
                {
                    string key = GetTrunkFromBill(record)[0];
                    if (startDic.ContainsKey(key))
                    {
                        // Characters 3 to 5 hold a three-digit counter, compared with the one in
                        // the record already held for this trunk.
                        string threeNumber = record.Substring(3, 3);
                        string threeNumberBeforeKey = startDic[key].Substring(3, 3);
                        int currentNumber = int.Parse(threeNumber);
                        int beforeNumber = int.Parse(threeNumberBeforeKey);


                        // The new S record continues the held one when its counter is the next
                        // value modulo 127: held 41 matches 42, and held 126 matches 0.
                        if ((beforeNumber + 1) % 127 == currentNumber)
                        {
                            // Every 'H' in the held record becomes 'S', reviving a record that an
                            // E record had marked, and the new record itself is dropped.
                            startDic[key] = startDic[key].Replace('H', 'S');
                            isContinue = false;
                        }
                    }
                }

                if (isContinue)
                {
                    // Any other record first flushes every held record marked H, so a marked
                    // record survives only if the next processed record is its continuation.
                    var matches = new List<string>();
                    foreach (var ch in startDic)
                    {
                        if (ch.Value.StartsWith("H"))
                        {
                            matches.Add(ch.Key);
                        }
                    }

                    lock (startDic)
                    {
                        foreach (var obj in matches)
                        {
                             string backupRecord = startDic[obj];
                             // Every 'T' in the text becomes 'A', not only the trunk marker;
                             // GetTrunkFromBill accepts either letter, so the trunk still parses.
                             backupRecord = backupRecord.Replace('T', 'A');
                             pbxCommon.ProcessOriginRecord(backupRecord);

                             startDic.Remove(obj);
                        }
                    }
                }
                else
                {
                    fullRecord = fullRecord.Substring(nextNextIndex + enterKey.Length);
                    continue;
                }

                // The extension is the text after the first "DN" up to the next space, and it keys
                // pwdDic.
                string extNumber = GetExtFromBill(record);


                if (record.StartsWith("S"))
                {
                    // backup the password for the same ext number when the PBX is not login
                    lock (pwdDic)
                    {
                        if (pwdDic.ContainsKey(extNumber))
                        {
                            // A password stored by an earlier A record for this extension is
                            // appended between two 'Z' characters and then removed, so it is used
                            // once.
                            record = record + "Z" + pwdDic[extNumber] + "Z";
                            pwdDic.Remove(extNumber);
                        }
                    }

                    // handle the station ring confirm
                    string callDuration = record.Substring(48, 10);
                    // A blank duration field, characters 48 to 57, marks a ring-confirm record.
                    if (callDuration.Trim() == string.Empty)
                    {
                        // Characters 13 to 21 hold the number; a held record containing it
                        // anywhere in its text matches, and only the first one found is used.
                        string telNumber = record.Substring(13, 9);

                        string keyStr = string.Empty;

                        lock (startDic)
                        {
                            foreach (var ch in startDic)
                            {
                                if (ch.Value.Contains(telNumber))
                                {
                                    keyStr = ch.Key;
                                    break;
                                }
                            }
                        }

                        if (keyStr != string.Empty)
                        {
                            // Both records get every 'S' replaced by 'G'; the G on the held record
                            // later stops an E record from overwriting its duration.
                            startDic[keyStr] = startDic[keyStr].Replace('S', 'G');
                            record = record.Replace('S', 'G');
                        }
                    }



                    lock (startDic)
                    {
                        // Only the first S record per trunk is held; a later one for a trunk
                        // already present is discarded here.
                        if (GetTrunkFromBill(record)!=null && !startDic.ContainsKey(GetTrunkFromBill(record)[0]))
                        {
                            startDic.Add(GetTrunkFromBill(record)[0], record);
                        }
                    }
                    
                }
                else if (record.StartsWith("E"))
                {
                    string callDuration = record.Substring(48, 10);
                    // An E record naming two trunks adds its duration to the held records of both.
                    List<string> keyList = GetTrunkFromBill(record);
                    if (keyList.Count == 1)
                    {
                        string telNumber = record.Substring(13, 9);
                        // A single-trunk E record whose number begins with CF is merged into the
                        // held record instead of releasing it, unless that record is already
                        // marked G.
                        if (telNumber.StartsWith("CF") && startDic.ContainsKey(keyList[0]))
                        {
                            if (!startDic[keyList[0]].StartsWith("G"))
                            {
                                string duration = record.Substring(48, 10);
                                startDic[keyList[0]] = startDic[keyList[0]].Remove(48, 10);
                                startDic[keyList[0]] = startDic[keyList[0]].Insert(48, duration);

                                // The held record now carries this record's duration and is marked
                                // H, to be flushed by the next record or revived by an S record
                                // whose counter follows.
                                startDic[keyList[0]] = startDic[keyList[0]].Replace('S', 'H');

                                //if the 'E' record comes before 'S'
                                string extension = record.Substring(3, 3);
                                // Copying this record's counter makes the next S record's counter
                                // check run against the E record rather than the original S
                                // record.
                                startDic[keyList[0]] = startDic[keyList[0]].Remove(3, 3);
                                startDic[keyList[0]] = startDic[keyList[0]].Insert(3, extension);

                                // The E record itself is consumed without being forwarded.
                                fullRecord = fullRecord.Substring(nextNextIndex + enterKey.Length);
                                continue;
                            }
                            else
                                startDic[keyList[0]] = startDic[keyList[0]].Replace('G', 'H');
                        }

                    }
                    
                    // A held G record, relabeled H just above, is released here with the summed
                    // duration.
                    AddCallDuration(keyList[0], callDuration);
                    if (keyList.Count == 2)
                    {
                        AddCallDuration(keyList[1], callDuration);
                    }
                }
                else if (record.StartsWith("A"))
                {
                    // The password starts at character 59 and ends at the first space; the
                    // extension was already read from the full record, and the A record itself is
                    // never forwarded.
                    record = record.Substring(59);

                    int index2 = record.IndexOf(' ', 0);
                    string pwdStr = record.Substring(0, index2);


                    lock (pwdDic)
                    {
                        // An extension keeps its first stored password until an S or N record
                        // consumes it.
                        if (!pwdDic.ContainsKey(extNumber))
                            pwdDic.Add(extNumber, pwdStr);
                    }
                }
                else if (record.StartsWith("N"))
                {
                    // backup the password for the same ext number when the PBX is not login
                    lock (pwdDic)
                    {
                        if (pwdDic.ContainsKey(extNumber))
                        {
                            record = record + "Z" + pwdDic[extNumber] + "Z";
                            pwdDic.Remove(extNumber);
                        }
                    }

                    // N records are forwarded straight away and never held.
                    record = record.Replace('T', 'A');
                    pbxCommon.ProcessOriginRecord(record);
                }

                #endregion process


                try
                {
                    // Drops the processed record and keeps any remaining partial text.
                    fullRecord = fullRecord.Substring(nextNextIndex + enterKey.Length);
                }
                catch
                {
                    return;
                }
            }


        }


        /// <summary>
        /// Reads a duration laid out as HH:MM:SS at positions 0, 3 and 6; "01:02:03" gives 1 h 2
        /// min 3 s.
        /// </summary>
        public TimeSpan GetTimeSpanFromDuration(string duration)
        {
            TimeSpan timeSpan = new TimeSpan();

            // A blank field yields a zero TimeSpan, and a part that fails to parse counts as 0.
            if (duration.Trim() != string.Empty)
            {
                int hour = 0;
                int.TryParse(duration.Substring(0, 2), out hour);
                int minute = 0;
                int.TryParse(duration.Substring(3, 2), out minute);
                int second = 0;
                int.TryParse(duration.Substring(6, 2), out second);

                timeSpan = new TimeSpan(hour, minute, second);
            }

            return timeSpan;
        }

        /// <summary>
        /// The held duration is added, and the record is removed and sent. A trunk that is not
        /// a key in startDic makes this a no-op.
        /// </summary>
        public void AddCallDuration(string trunk, string callDuration)
        {
            if (startDic.ContainsKey(trunk))
            {

                string str = startDic[trunk];

                TimeSpan timeSpan1 = GetTimeSpanFromDuration(callDuration);
                

                string durationBefore = str.Substring(48, 10);
                TimeSpan timeSpan2 = GetTimeSpanFromDuration(durationBefore);

                // Held "00:01:30" plus "00:00:45" gives 00:02:15, written back as "00:02:15.0",
                // exactly the ten characters it replaces.
                TimeSpan timeSpan = timeSpan1 + timeSpan2;

                str = str.Remove(48, 10);
                str = str.Insert(48, (timeSpan.ToString() + ".0"));

                lock (startDic)
                {
                    startDic.Remove(trunk);
                    // After removal, the record is forwarded with every 'T' turned into 'A', like
                    // the other records leaving this class.
                    str = str.Replace('T', 'A');

                    pbxCommon.ProcessOriginRecord(str);
                }
            }
        }

        #endregion

        public string Brand
        {
            get { return "Toshiba"; }
        }

        /// <summary>
        /// A new list is built on each access.
        /// </summary>
        public List<string> Model
        {
            get
            {
                List<string> strList = new List<string>();
                strList.Add("CIX100");
                strList.Add("CIX670");
                strList.Add("CIX1200"); 
                return strList;
            }
        }

        /// <summary>
        /// Scans for the first and last 'T' or 'A' anywhere in the bill; each trunk is the text
        /// after that letter up to the next space. For "xT12 yA34 " the result is "12" and "34",
        /// and with one such letter the list holds a single entry.
        /// </summary>
        public List<string> GetTrunkFromBill(string bill)
        {
            List<string> strList = new List<string>();
            int index = bill.IndexOfAny(new char[] { 'T', 'A' });
            int lastIndex = bill.LastIndexOfAny(new char[] { 'T', 'A' });

            strList.Add(GetStringTillBlank(bill, index));

            if (index != lastIndex)
            {
                strList.Add(GetStringTillBlank(bill, lastIndex));
            }

            return strList;
        }

        public string GetStringTillBlank(string s, int index)
        {
            s = s.Substring(index + 1);
            // Without a space after index, length is -1 and Substring throws
            // ArgumentOutOfRangeException.
            int length = s.IndexOf(' ');

            string str = s.Substring(0, length);
            return str;
        }

        public string GetExtFromBill(string bill)
        {
            int index = bill.IndexOf("DN") + 2;
            bill = bill.Substring(index);
            int index1 = bill.IndexOf(' ', 0);
            // An index of 0 means the text after DN starts with a space, and no space at all gives
            // -1; both return an empty string.
            if (index1 > 0)
            {
                return bill.Substring(0, index1);
            }
            else
                return "";
        }

        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        /// <summary>
        /// Copies ID, brand and model to the inner instance before initializing it, so those
        /// properties must be set first; the result is always 0.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);

            // Without this guard each call would add another handler, and every bill would be
            // raised once per call.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }

            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber the bill is dropped; otherwise it is stamped with this wrapper's
            // brand, model and ID before being passed on.
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }




    }
}

/*
 * Drives the OCX-based TCP method through its ICommunication interface. Method loads it the way
 * CdrHost does and takes out its TcpBaseOCXClient, and Plug puts a control object behind each
 * AxHost wrapper. Each test then calls InitialCommunication with a seven-item settings array and
 * raises control events. It checks the records and connection texts the method raises, and the
 * state and commands left on the controls.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommunicationInterface;
using OcxControlStub;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    /// <summary>
    /// The OCX client from the controls' events on. Mono has no COM: the stand-in controls take the place of the
    /// vendor controls behind the AxHost wrappers, and the events go through the wrappers' event multicasters.
    /// </summary>
    public class OcxClientTests
    {
        static void Plug(AxHost wrapper, object control)
        {
            // Setting the wrapper's private ocx field makes the wrapper's calls reach the given
            // object.
            wrapper.GetType().GetField("ocx", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wrapper, control);
        }

        static ICommunication Method(out TcpClientOCXMethod.TcpBaseOCXClient client)
        {
            // LoadMethod picks the method by name. The client sits in the method's private
            // tcpClient field, which also holds the AxHost wrappers read in the tests.
            ICommunication method = CdrHost.Program.LoadMethod("TcpClientOCXMethod");
            client = (TcpClientOCXMethod.TcpBaseOCXClient)method.GetType().GetField("tcpClient", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(method);
            return method;
        }

        [Fact]
        public void RTBillOCX_bills_reach_the_method_as_record_lines_until_it_is_closed()
        {
            TcpClientOCXMethod.TcpBaseOCXClient client;
            ICommunication method = Method(out client);
            var control = new RTBillControl();
            var ax = ControlTests.Field<AxRTBILLOCXLib.AxRTBillOCX>(client, "axRTBillOCX1");
            Plug(ax, control);
            var zte = new BillControl();
            Plug(ControlTests.Field<Axbill2.Axbill>(client, "axbill1"), zte);
            var records = new ConcurrentQueue<string>();
            string connect = null;
            method.GetOriginBillRecordEvent += s => records.Enqueue(s);
            method.PBXConnectEvent += s => connect = s;
            // An empty seventh setting selects RTBillControl, which connects to the first
            // setting's host. The BillControl plugged beside it is there to show that it gets no
            // command.
            Assert.Equal(0, method.InitialCommunication(new[] { "127.0.0.1", "5003", "", "", "admin", "admin", "" }));
            Assert.Equal("127.0.0.1", control.ConnectedTo);
            Assert.Equal(0, method.StartReceiveBill());
            Assert.Contains("127.0.0.1", connect);
            // GenBill's nine arguments come out as one record line, joined by commas and ending
            // with a trailing comma.
            new AxRTBILLOCXLib.AxRTBillOCXEventMulticaster(ax).GenBill(1, "801", "13800000000", "t1", "t2", 65, 1, 3, 4);
            Assert.Equal("1,801,13800000000,t1,t2,65,1,3,4,", records.Single());

            method.StopReceiveBill();
            // Stopping disconnects RTBillControl and leaves BillControl untouched.
            Assert.Null(control.ConnectedTo);
            Assert.Empty(zte.Commands);
        }

        [Fact]
        public void Bill_control_logs_in_hands_on_bills_reports_a_failed_login_sets_a_wake_up_call_and_logs_out()
        {
            TcpClientOCXMethod.TcpBaseOCXClient client;
            ICommunication method = Method(out client);
            var control = new BillControl();
            var ax = ControlTests.Field<Axbill2.Axbill>(client, "axbill1");
            Plug(ax, control);
            var rtBill = new RTBillControl { ConnectedTo = "10.0.0.9" };
            Plug(ControlTests.Field<AxRTBILLOCXLib.AxRTBillOCX>(client, "axRTBillOCX1"), rtBill);
            var records = new ConcurrentQueue<string>();
            string connect = null, disconnect = null;
            method.GetOriginBillRecordEvent += s => records.Enqueue(s);
            method.PBXConnectEvent += s => connect = s;
            method.PBXDisconnectEvent += s => disconnect = s;
            // The seventh setting "中兴" selects BillControl. It gets "logout", then "login admin
            // pw" built from the fifth and sixth settings, and its remote host from the first.
            Assert.Equal(0, method.InitialCommunication(new[] { "127.0.0.1", "5003", "", "", "admin", "pw", "中兴" }));
            Assert.Equal(new[] { "logout", "login admin pw" }, control.Commands);
            Assert.Equal("127.0.0.1", control.RemoteHost);
            var events = new Axbill2.AxbillEventMulticaster(ax);
            // loginOK raises PBXConnectEvent, and StartReceiveBill turns billModel on. A
            // billArrival text then passes on unchanged, without the trailing comma that GenBill
            // records carry.
            events.loginOK();
            Assert.Contains("成功", connect);
            Assert.Equal(0, method.StartReceiveBill());
            Assert.True(control.billModel);
            events.billArrival(1, "801,13800000000,65");
            Assert.Equal("801,13800000000,65", records.Single());

            method.SendToPBX("2,801,6,30,wake");
            // "2,801,6,30,wake" becomes a morning-call command for 801 at 06:30: the hour 6 is
            // padded to two digits, and neither the leading 2 nor "wake" appears in it.
            Assert.Equal("cmdSetMorningCall 801 0 801 06:30", control.Commands.Last());

            string description = "密码错误";
            events.loginErr(2, ref description);
            Assert.Contains("失败", disconnect);

            method.StopReceiveBill();
            Assert.Equal("logout", control.Commands.Last());
            Assert.Equal("10.0.0.9", rtBill.ConnectedTo);
        }

        [Fact]
        public void TcpClientOCXMethod_settings_round_trip()
        {
            TcpClientOCXMethod.TcpBaseOCXClient client;
            ICommunication method = Method(out client);
            // The fourth setting "\r\n" checks that control characters come back unchanged from
            // GetCurrentConfig, and CurrentPanel must exist once the settings are applied.
            var settings = new[] { "127.0.0.1", "5003", "", "\r\n", "admin", "pw", "中兴" };
            Plug(ControlTests.Field<Axbill2.Axbill>(client, "axbill1"), new BillControl());
            method.InitialCommunication(settings);
            Assert.NotNull(method.CurrentPanel);
            Assert.Equal(new[] { "127.0.0.1", "5003", "", "\r\n", "admin", "pw", "中兴" }, method.GetCurrentConfig());
        }
    }
}

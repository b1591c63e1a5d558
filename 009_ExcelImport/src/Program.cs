/*
 * Starts the WinForms application: it builds one ImportStandard, connects its database from
 * App.config settings, describes the charge_scheme import as twelve column Templates, and runs
 * MainForm with it until that form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;

using FactoryDataBase;

namespace ExcelImport
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, otherwise it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            ImportStandard importStd = new ImportStandard();
            importStd.ImportTableName = "communication_company";
            // CreateDataBase picks the implementation by this name string.
            // The database kind and connection come from App.config (DataType, DataBaseIP, Port,
            // DataBaseName, DataBaseUser, DataBasePassword).
            importStd.database = DataBaseFactory.CreateDataBase(ConfigurationManager.AppSettings["DataType"]);
            // Arguments go in the order ip, database name, user, password, port. int.Parse throws
            // if Port is missing or not an integer, before any form is shown.
            importStd.database.initial(ConfigurationManager.AppSettings["DataBaseIP"], ConfigurationManager.AppSettings["DataBaseName"],
                ConfigurationManager.AppSettings["DataBaseUser"], ConfigurationManager.AppSettings["DataBasePassword"], int.Parse(ConfigurationManager.AppSettings["Port"]));
            // Replaces the value set earlier, so MainForm receives charge_scheme as the target
            // table.
            importStd.ImportTableName = "charge_scheme";
            importStd.ImportName = "资费方案";

            // new Template("运营商", ..., 12, false) binds to the (defaultValue, visible) overload,
            // giving a hidden String column with DefaultValue 12. Every column here ends up with
            // AllowNull and AllowRepeat false.
            importStd.chEnList.AddRange(
               new Template[] {
               new Template("运营商","communication_company_id",12,false),
               new Template("呼叫方向","call_direction"),
               new Template("话务类型","call_type"),
               new Template("开头码","head_code",Type.GetType("System.Int32") ,false),
               new Template("叠加市话(True,False)","add_city"),
               new Template("说明","remark"),
               new Template("目标号码","target_num"),
                new Template("起步时长(秒)","start_length",Type.GetType("System.Int32")),
                new Template("起步间隔(秒)","start_interval",Type.GetType("System.Int32")),
                new Template("起步费率(元)","start_rate",Type.GetType("System.Decimal")),
                new Template("起步后单位时长(秒)","metering_interval",Type.GetType("System.Int32")),
                new Template("起步后费率(元)","metering_rate",Type.GetType("System.Decimal"))
               }
               );

            MainForm main = new MainForm(importStd);
            Application.Run(main);

        }
    }
}

/*
 * Sets GlobalObject.UserID before anything else, since the rights, layout, language and log
 * queries read it. It then builds the schema path from the executable's folder rather than the
 * working directory, and runs the maintenance form; any arguments after the first are ignored.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Pos
{
    static class Program
    {
        /// <summary>
        /// 启动：登录用户取自 App.config；数据库不存在时按架构文件建库。带单号参数时打开该单据。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GlobalObject.UserID = ConfigurationManager.AppSettings["UserID"];
            DataAccess.CreateIfMissing(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosMaintenance.sql"));
            Application.EnableVisualStyles();
            Application.Run(args.Length > 0 ? new PosMaintenanceForm(args[0]) : new PosMaintenanceForm());
        }
    }
}

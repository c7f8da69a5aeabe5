/*
 * Checks a bill before it is saved. The date control named in the parameters must hold a parseable
 * date. When the named system option is on and modifying closed days is not allowed, that date may
 * not fall before the server's date. Each failure shows a localized message and returns false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    public enum ValidatorType { Save, Post }

    /// <summary>
    /// 单据验证参数
    /// </summary>
    public class ValidatorParameters
    {
        public string ModuleID { get; set; }
        public Form Form { get; set; }
        public DataSet DsMain { get; set; }
        public string LanguageModuleID { get; set; }
        /// <summary>单据日期控件名</summary>
        public string BillDateControlName { get; set; }
        public ValidatorType ValidatorType { get; set; }
        public string BillIDField { get; set; }
        public string BillID { get; set; }
        public string MainTable { get; set; }
        /// <summary>是否允许修改已日结日期的单据</summary>
        public bool IsJzModify { get; set; }
        public FormBill.EditStatus CurrentEditStatus { get; set; }
        /// <summary>系统选项名：开启时不得使用已日结（早于服务器日期）的单据日期</summary>
        public string OptionForIsBillDateValid { get; set; }
    }

    /// <summary>
    /// 单据验证
    /// </summary>
    public static class Validator
    {
        public static bool ValidateForSave(ValidatorParameters valParam, DataTable dtMain)
        {
            DateTime billDate;
            // The search descends into nested controls and takes the first match.
            Control dateControl = valParam.Form.Controls.Find(valParam.BillDateControlName, true)[0];
            if (!DateTime.TryParse(dateControl.Text, out billDate))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(valParam.LanguageModuleID, "BillDateIsNull", "单据日期不能为空！"), "");
                return false;
            }
            // Only the date parts are compared: a bill dated the day before the server's date
            // fails at any hour, and one dated on the server's own date passes.
            if (!valParam.IsJzModify && ConvertService.ConvertToBool(BusinessCommon.GetOption(valParam.OptionForIsBillDateValid))
                && billDate.Date < Generic.GetServerDate().Date)
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(valParam.LanguageModuleID, "BillDateIsBalanced", "单据日期已日结，不能保存！"), "");
                return false;
            }
            return true;
        }
    }
}

/*
 * Header of a 来客登记单: the visitor as text (name, company, phone, ID card, car), the host as
 * department and employee ids, and the in and out dates starting today. The sign and go-out marks
 * are strings, and their dates are also kept as text rather than DateTime.
 */
using System;

namespace Model
{
    /// <summary>The header of one OF_VisitorBookBill (来客登记单); signed (HSignMan) and gone out (HCusOutMan) from the visitor lists.</summary>
    public class ClsOF_VisitorBookBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HName { get; set; } = "";
        public string HCompName { get; set; } = "";
        public string HLinkPhone { get; set; } = "";
        public string HIDCard { get; set; } = "";
        public long HEmpCount { get; set; }
        public string HEmpName { get; set; } = "";
        public string HTakeThings { get; set; } = "";
        public string HCarNo { get; set; } = "";
        public long HDeptID { get; set; }
        public long HEmpID { get; set; }
        public string HReason { get; set; } = "";
        public DateTime HInComDate { get; set; } = DateTime.Today;
        public DateTime HOutComDate { get; set; } = DateTime.Today;
        public string HSignMan { get; set; } = "";
        public string HSignDate { get; set; } = "";
        public string HCusOutMan { get; set; } = "";
        public string HCusOutDate { get; set; } = "";
    }
}

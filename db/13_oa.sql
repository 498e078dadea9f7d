-- OA document bills: company files, error feedback, file change requests, notices, health knowledge, the
-- manager's mailbox, meeting notices, company news and personal messages. Each bill has a header table (XMain)
-- and, where its form keeps entries, an entry table (XSub); their columns are the H members of its models
-- (Model.ClsXMain / ClsXSub).
create table OA_ComFileBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HSendMan bigint, HDeptID bigint, HContext varchar, HWord varchar,
  HMark varchar, HLevel varchar, HDescription varchar, HReceiveMan varchar, primary key (HInterID)
);
create table OA_ComFileBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HReceiveMan bigint, HReadFlag boolean,
  primary key (HInterID, HEntryID)
);
create table OA_ErrMsgBackBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HSendMan varchar, HDeptID bigint, HReceiveMan varchar,
  HCopyMan varchar, HReTransmitMan varchar, HHasten bigint, HLevel varchar, HContext varchar,
  HDescription varchar, HBillTypeName varchar, HPlanBillNo varchar, HMaterName varchar, HMaterModel varchar,
  HQty bigint, HSendType varchar, primary key (HInterID)
);
create table OA_ErrMsgBackBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HSendStatus bigint, HSendMan varchar,
  HDescription varchar, HDate timestamp, primary key (HInterID, HEntryID)
);
create table OA_FileChangeRequestBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HEmpID bigint, HDeptID bigint, HUse varchar, HExplanation varchar,
  HInnerBillNo varchar, primary key (HInterID)
);
create table OA_FileChangeRequestBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HMaterID bigint, HUnitID bigint, HQty float8,
  HDate timestamp, HSeOrderInterID bigint, HSeOrderEntryID bigint, HSeOrderBillNo varchar,
  primary key (HInterID, HEntryID)
);
create table OA_InformBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HSendMan bigint, HDeptID bigint, HContext varchar, HLevel varchar,
  HDescription varchar, HReceiveMan varchar, primary key (HInterID)
);
create table OA_InformBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HReceiveMan bigint, HReadFlag boolean,
  primary key (HInterID, HEntryID)
);
create table OA_KnowledgeMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HEmpID bigint, HContext varchar, HDescription varchar,
  primary key (HInterID)
);
create table OA_ManagerEmailMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HPhone varchar, HContext varchar, HDescription varchar,
  primary key (HInterID)
);
create table OA_MeetNotifyBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HBeginDate timestamp, HEndDate timestamp, HSendMan bigint,
  HDeptID bigint, HManager bigint, HNoteMan bigint, HContext varchar, HAddr varchar, HSummary varchar,
  HDescription varchar, HReceiveMan varchar, primary key (HInterID)
);
create table OA_MeetNotifyBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HReceiveMan bigint, HReadFlag boolean,
  primary key (HInterID, HEntryID)
);
create table OA_NewMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HEmpID bigint, HContext varchar, HDescription varchar,
  primary key (HInterID)
);
create table OA_EmpMinMessageMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HSendMan varchar, HReceiveMan varchar, HDescription varchar,
  HReadFlag boolean, HSystemFlag boolean, primary key (HInterID)
);

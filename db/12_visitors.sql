-- Visitors, express mail and car use: visitor plans, visitor registrations (two lists of entries: visitor cards
-- and identity cards), received parcels, send requests, car requests. Each bill has a header table (XMain) and
-- entry tables (XSub) whose columns are the H members of its models (Model.ClsXMain / ClsXSub); h_v_XList is the
-- list screen's view. OF_ReceiveExpressPassWord holds each operator's parcel pickup password.
create table OF_VisitorPlanBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar, HCheckDate varchar,
  HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar, HUpDater varchar,
  HUpDateDate varchar, HCusName varchar, HCusQty bigint, HVisitorBDate varchar, HVisitorEDate varchar,
  HVisitorName1 varchar, HVisitorName2 varchar, HVisitorName3 varchar, HVisitorName4 varchar,
  HVisitorName5 varchar, HVisitorName6 varchar, HLinkPhone1 varchar, HLinkPhone2 varchar, HLinkPhone3 varchar,
  HLinkPhone4 varchar, HLinkPhone5 varchar, HLinkPhone6 varchar, primary key (HInterID)
);
create table OF_VisitorPlanBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HBDate varchar, HBTime varchar, HEDate varchar,
  HETime varchar, HNote varchar, HEmpName varchar, HMsgUser varchar, HMsgTime varchar, HMsgEndFlag varchar,
  primary key (HInterID, HEntryID)
);
create table OF_VisitorBookBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar, HCheckDate varchar,
  HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar, HUpDater varchar,
  HUpDateDate varchar, HName varchar, HCompName varchar, HLinkPhone varchar, HIDCard varchar, HEmpCount bigint,
  HEmpName varchar, HTakeThings varchar, HCarNo varchar, HDeptID bigint, HEmpID bigint, HReason varchar,
  HInComDate timestamp, HOutComDate timestamp, HSignMan varchar, HSignDate varchar, HCusOutMan varchar,
  HCusOutDate varchar, primary key (HInterID)
);
create table OF_VisitorBookBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HBarCode varchar, HCardCode varchar,
  HBookTime timestamp, HOutTime timestamp, HOutFlag varchar, primary key (HInterID, HEntryID)
);
create table OF_ReceiveExpressBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar, HCheckDate varchar,
  HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar, HUpDater varchar,
  HUpDateDate varchar, HCompID bigint, HSenderName varchar, HDeptID bigint, HSendAddr varchar,
  HSenderLinkPhone varchar, HSenderMobPhone varchar, HRecAddr varchar, HRecerID bigint, HRecerLinkPhone varchar,
  HRecerMobPhone varchar, HBagPiece real, HBagRemark varchar, primary key (HInterID)
);
create table OF_ReceiveExpressBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HItemName varchar, HItemDesc varchar, HQty real,
  HPrice real, HMoney real, primary key (HInterID, HEntryID)
);
create table OF_SendExpressRequestBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar, HCheckDate varchar,
  HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar, HUpDater varchar,
  HUpDateDate varchar, HCompID bigint, HSenderID bigint, HDeptID bigint, HReceiveTypeID bigint, HSendAddr varchar,
  HSenderLinkPhone varchar, HSenderMobPhone varchar, HSendRemark varchar, HRecAddr varchar, HRecerName varchar,
  HRecerLinkPhone varchar, HRecerMobPhone varchar, HBagWeight real, HBag real, HBagPiece real, HBagRemark varchar,
  primary key (HInterID)
);
create table OF_SendExpressRequestBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HItemName varchar, HItemDesc varchar, HQty real,
  HPrice real, HMoney real, primary key (HInterID, HEntryID)
);
create table OF_VisitorBookBillSub2 (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HCardName varchar, HIDCard varchar,
  primary key (HInterID, HEntryID)
);
create table OF_UseCarQuestBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar, HCheckDate varchar,
  HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar, HUpDater varchar,
  HUpDateDate varchar, HEmpID bigint, HReason varchar, HOutMark float8, HOutTime timestamp, HBackMark float8,
  HBackTime timestamp, HUseMark float8, HUseTimes integer, primary key (HInterID)
);
create table OF_ReceiveExpressPassWord (
  HItemID bigserial primary key, HNumber varchar not null default '', HName varchar not null default '',
  HShortNumber varchar not null default '', HParentID bigint not null default 0, HUserName varchar not null default '',
  HExpressPsd varchar not null default ''
);
create view h_v_OF_VisitorBookBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, m.HName 来客姓名, m.HCompName 来客单位,
  m.HLinkPhone 联系电话, m.HIDCard 身份证, m.HEmpCount 随行人数, m.HEmpName 随行人姓名, m.HCarNo 车牌号, m.HTakeThings 所带物品,
  e.HName 被拜访人, d.HName 被访人部门, m.HReason 拜访事由, m.HInComDate 进厂时间, m.HOutComDate 离厂时间,
  s.HCardName 随行人身份证姓名, s.HIDCard 随行人身份证,
  m.HSignMan 签字人, m.HSignDate 签字日期, m.HCusOutMan 出司确认人, m.HCusOutDate 出司日期, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_VisitorBookBillMain m
  left join OF_VisitorBookBillSub2 s on s.HInterID=m.HInterID
  left join Gy_Employee e on e.HItemID=m.HEmpID
  left join Gy_Department d on d.HItemID=m.HDeptID;
create view h_v_OF_UseCarQuestBillList as
select m.HInterID hmainid, 0 hsubid, m.HBillNo 单据号, m.HDate 日期, e.HNumber 申请人代码, e.HName 申请人, m.HReason 用车事由,
  m.HOutMark 出门里程, nullif(m.HOutTime, '0001-01-01') 出门时间, m.HBackMark 进门里程, nullif(m.HBackTime, '0001-01-01') 进门时间,
  m.HUseMark 使用里程, m.HUseTimes 使用分钟, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_UseCarQuestBillMain m
  left join Gy_Employee e on e.HItemID=m.HEmpID;

-- 我的访客 lists the registrations whose visited employee has the operator's name: the seeded employee 张三 is also an
-- operator, who may check and close his visitors' registrations there.
insert into gy_czygl (czymc, hsuper) values ('张三', 0);
insert into xt_czyqx (czymc, hrightname) values ('张三', 'OF_VisitorBookBill_Check'), ('张三', 'OF_VisitorBookBill_Close');

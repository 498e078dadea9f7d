-- Goods bills: goods pass (OF_GoodsPassBill, no entries), work-injury records (OF_WorkInjuryBill, no entries),
-- material hand-over (OF_MateMoveEmpBill) and material issue (OF_MateOutEmpBill). Each header table (XMain) and
-- entry table (XSub) holds the H members of its models (Model.ClsXMain / ClsXSub); h_v_XSub adds the codes and
-- names of the base data an entry points at (the bill form shows them).
create table OF_GoodsPassBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HEmpID bigint, HDeptID bigint, HMaterName varchar, HMaterModel varchar,
  HQty float8, HVolume float8, HWeight float8, HOutComDate timestamp, HReason varchar, primary key (HInterID)
);
create table OF_WorkInjuryBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HEmpID bigint, HSex varchar, HIDCard varchar, HNation varchar,
  HInsuranceStatus varchar, HWorkTypeID bigint, HBookNo varchar, HInjuryDate timestamp, HInjuryType varchar,
  HInjuryLev varchar, HInjuryReason varchar, HDiagnose varchar, HConclusion varchar, primary key (HInterID)
);
create table OF_MateMoveEmpBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HOldDeptID bigint, HKeeperID bigint, HDeptID bigint, HEmpID bigint,
  HManagerID bigint, HExplanation varchar, HInnerBillNo varchar, HRedBlueFlag boolean, primary key (HInterID)
);
create table OF_MateMoveEmpBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HMaterID bigint, HUnitID bigint,
  HQtyMust float8, HQty float8, HPrice float8, HMoney float8, primary key (HInterID, HEntryID)
);
create table OF_MateOutEmpBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HKeeperID bigint, HDeptID bigint, HEmpID bigint, HManagerID bigint,
  HWHID bigint, HExplanation varchar, HInnerBillNo varchar, HRedBlueFlag boolean, primary key (HInterID)
);
create table OF_MateOutEmpBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HMaterID bigint, HUnitID bigint,
  HQtyMust float8, HQty float8, HPrice float8, HMoney float8, HWHID bigint, HSPID bigint,
  primary key (HInterID, HEntryID)
);
create view h_v_OF_MateMoveEmpBillSub as
select s.*,
  m.HNumber HMaterNumber, m.HName HMaterName, m.HModel HMaterModel,
  u.HNumber HUnitNumber, u.HName HUnitName
from OF_MateMoveEmpBillSub s
  left join Gy_Material m on m.HItemID=s.HMaterID
  left join Gy_Unit u on u.HItemID=s.HUnitID;
create view h_v_OF_MateOutEmpBillSub as
select s.*,
  m.HNumber HMaterNumber, m.HName HMaterName, m.HModel HMaterModel,
  u.HNumber HUnitNumber, u.HName HUnitName,
  w.HNumber HWHNumber, w.HName HWHName,
  p.HNumber HSPNumber, p.HName HSPName
from OF_MateOutEmpBillSub s
  left join Gy_Material m on m.HItemID=s.HMaterID
  left join Gy_Unit u on u.HItemID=s.HUnitID
  left join Gy_Warehouse w on w.HItemID=s.HWHID
  left join Gy_StockPlace p on p.HItemID=s.HSPID;

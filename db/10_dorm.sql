-- Dormitory bills: room requests, temporary room requests, room quits, temporary room quits, room changes,
-- dorm check bookings and dorm claims. Each bill has a header table (XMain) and an entry table (XSub) whose
-- columns are the H members of its models (Model.ClsXMain / ClsXSub); h_v_XSub adds the codes and names of the
-- base data an entry points at (the bill form shows them), h_v_XList is the list screen's view.
create table OF_EmpRoomRequestBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, HRequestNote varchar,
  primary key (HInterID)
);
create table OF_EmpRoomRequestBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpID bigint, HDeptID bigint,
  HBuildingID bigint, HHouseTypeID bigint, HDormID bigint, HLinkPhone varchar, HOldAddr varchar,
  primary key (HInterID, HEntryID)
);
create table OF_EmpTempRoomRequestBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, HDeptID bigint, HEmpID bigint,
  HRequestNote varchar, primary key (HInterID)
);
create table OF_EmpTempRoomRequestBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpName varchar, HCompName varchar,
  HLinkPhone varchar, HBuildingID bigint, HHouseTypeID bigint, HDormID bigint,
  primary key (HInterID, HEntryID)
);
create table OF_EmpRoomQuitBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, HRequestNote varchar,
  primary key (HInterID)
);
create table OF_EmpRoomQuitBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpID bigint, HDeptID bigint,
  HBuildingID bigint, HHouseTypeID bigint, HDormID bigint, HLinkPhone varchar,
  primary key (HInterID, HEntryID)
);
create table OF_EmpTempRoomQuitBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, HRequestNote varchar,
  primary key (HInterID)
);
create table OF_EmpTempRoomQuitBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpName varchar, HCompName varchar,
  HLinkPhone varchar, HDeptID bigint, HBuildingID bigint, HHouseTypeID bigint, HDormID bigint,
  primary key (HInterID, HEntryID)
);
create table OF_EmpChangeRoomBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, HRequestNote varchar,
  primary key (HInterID)
);
create table OF_EmpChangeRoomBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpID bigint, HDeptID bigint,
  HOldBuildingID bigint, HOldHouseTypeID bigint, HOldDormID bigint, HBuildingID bigint, HHouseTypeID bigint,
  HDormID bigint, primary key (HInterID, HEntryID)
);
create table OF_DormCheckBookBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, primary key (HInterID)
);
create table OF_DormCheckBookBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HBuildingID bigint, HDormID bigint,
  HBedNo varchar, HCheckItem varchar, HCheckStd varchar, HCheckResult varchar,
  primary key (HInterID, HEntryID)
);
create table OF_DormCounterclaimBillMain (
  HInterID bigint, HBillNo varchar, HDate timestamp, HYear integer, HPeriod integer, HBillType varchar,
  HBillStatus integer, HRemark varchar, HMaker varchar, HMakeDate varchar, HChecker varchar,
  HCheckDate varchar, HCloseMan varchar, HCloseDate varchar, HDeleteMan varchar, HDeleteDate varchar,
  HUpDater varchar, HUpDateDate varchar, HManagerID bigint, HKeepID bigint, primary key (HInterID)
);
create table OF_DormCounterclaimBillSub (
  HInterID bigint, HEntryID bigint, HSourceInterID bigint, HSourceEntryID bigint, HSourceBillNo varchar,
  HSourceBillType varchar, HRelationQty float8, HRelationMoney float8, HCloseMan varchar,
  HEntryCloseDate timestamp, HCloseType boolean, HRemark varchar, HEmpID bigint, HDeptID bigint,
  HMaterID bigint, HQty real, HPrice real, HMoney real, HReason varchar, primary key (HInterID, HEntryID)
);
create view h_v_OF_EmpRoomRequestBillSub as
select s.*,
  e.HNumber HEmpNumber, e.HName HEmpName,
  d.HNumber HDeptNumber, d.HName HDeptName,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  t.HNumber HHouseTypeNumber, t.HName HHouseTypeName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_EmpRoomRequestBillSub s
  left join Gy_Employee e on e.HItemID=s.HEmpID
  left join Gy_Department d on d.HItemID=s.HDeptID
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_HouseType t on t.HItemID=s.HHouseTypeID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_EmpTempRoomRequestBillSub as
select s.*,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  t.HNumber HHouseTypeNumber, t.HName HHouseTypeName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_EmpTempRoomRequestBillSub s
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_HouseType t on t.HItemID=s.HHouseTypeID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_EmpRoomQuitBillSub as
select s.*,
  e.HNumber HEmpNumber, e.HName HEmpName,
  d.HNumber HDeptNumber, d.HName HDeptName,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  t.HNumber HHouseTypeNumber, t.HName HHouseTypeName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_EmpRoomQuitBillSub s
  left join Gy_Employee e on e.HItemID=s.HEmpID
  left join Gy_Department d on d.HItemID=s.HDeptID
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_HouseType t on t.HItemID=s.HHouseTypeID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_EmpTempRoomQuitBillSub as
select s.*,
  d.HNumber HDeptNumber, d.HName HDeptName,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  t.HNumber HHouseTypeNumber, t.HName HHouseTypeName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_EmpTempRoomQuitBillSub s
  left join Gy_Department d on d.HItemID=s.HDeptID
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_HouseType t on t.HItemID=s.HHouseTypeID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_EmpChangeRoomBillSub as
select s.*,
  e.HNumber HEmpNumber, e.HName HEmpName,
  d.HNumber HDeptNumber, d.HName HDeptName,
  ob.HNumber HOldBuildingNumber, ob.HName HOldBuildingName,
  ot.HNumber HOldHouseTypeNumber, ot.HName HOldHouseTypeName,
  od.HNumber HOldDormNumber, od.HName HOldDormName,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  t.HNumber HHouseTypeNumber, t.HName HHouseTypeName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_EmpChangeRoomBillSub s
  left join Gy_Employee e on e.HItemID=s.HEmpID
  left join Gy_Department d on d.HItemID=s.HDeptID
  left join Gy_Building ob on ob.HItemID=s.HOldBuildingID
  left join Gy_HouseType ot on ot.HItemID=s.HOldHouseTypeID
  left join Gy_Dorm od on od.HItemID=s.HOldDormID
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_HouseType t on t.HItemID=s.HHouseTypeID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_DormCheckBookBillSub as
select s.*,
  b.HNumber HBuildingNumber, b.HName HBuildingName,
  r.HNumber HDormNumber, r.HName HDormName
from OF_DormCheckBookBillSub s
  left join Gy_Building b on b.HItemID=s.HBuildingID
  left join Gy_Dorm r on r.HItemID=s.HDormID;
create view h_v_OF_DormCounterclaimBillSub as
select s.*,
  e.HNumber HEmpNumber, e.HName HEmpName,
  d.HNumber HDeptNumber, d.HName HDeptName,
  m.HNumber HMaterNumber, m.HName HMaterName, m.HModel HMaterModel
from OF_DormCounterclaimBillSub s
  left join Gy_Employee e on e.HItemID=s.HEmpID
  left join Gy_Department d on d.HItemID=s.HDeptID
  left join Gy_Material m on m.HItemID=s.HMaterID;
create view h_v_OF_EmpRoomRequestBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, mg.HName 主管, kp.HName 宿管员, m.HRequestNote 申请原因,
  s.HEmpNumber 申请人代码, s.HEmpName 申请人, s.HLinkPhone 申请人电话, s.HOldAddr 现住地, s.HDeptName 所属部门, s.HBuildingName 所属楼号, s.HHouseTypeName 申请房间类型, s.HDormName 申请房间, s.HRemark 备注, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_EmpRoomRequestBillMain m
  left join h_v_OF_EmpRoomRequestBillSub s on s.HInterID=m.HInterID
  left join Gy_Employee mg on mg.HItemID=m.HManagerID
  left join Gy_Employee kp on kp.HItemID=m.HKeepID;
create view h_v_OF_EmpTempRoomRequestBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, mg.HName 主管, kp.HName 宿管员, hd.HName 接待部门, he.HName 接待人, m.HRequestNote 申请原因,
  s.HEmpName 申请人, s.HCompName 所属单位, s.HLinkPhone 申请人电话, s.HBuildingName 所属楼号, s.HHouseTypeName 申请房间类型, s.HDormName 申请房间, s.HRemark 备注, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_EmpTempRoomRequestBillMain m
  left join h_v_OF_EmpTempRoomRequestBillSub s on s.HInterID=m.HInterID
  left join Gy_Employee mg on mg.HItemID=m.HManagerID
  left join Gy_Employee kp on kp.HItemID=m.HKeepID
  left join Gy_Department hd on hd.HItemID=m.HDeptID
  left join Gy_Employee he on he.HItemID=m.HEmpID;
create view h_v_OF_EmpRoomQuitBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, mg.HName 主管, kp.HName 宿管员, m.HRequestNote 申请原因,
  s.HEmpNumber 退房人代码, s.HEmpName 退房人, s.HLinkPhone 退房人电话, s.HDeptName 所属部门, s.HBuildingName 原楼号, s.HHouseTypeName 原房间类型, s.HDormName 原房间, s.HRemark 备注, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_EmpRoomQuitBillMain m
  left join h_v_OF_EmpRoomQuitBillSub s on s.HInterID=m.HInterID
  left join Gy_Employee mg on mg.HItemID=m.HManagerID
  left join Gy_Employee kp on kp.HItemID=m.HKeepID;
create view h_v_OF_EmpTempRoomQuitBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, mg.HName 主管, kp.HName 宿管员, m.HRequestNote 申请原因,
  s.HEmpName 退房人, s.HCompName 所属单位, s.HLinkPhone 申请人电话, s.HDeptName 所属部门, s.HBuildingName 原楼号, s.HHouseTypeName 原房间类型, s.HDormName 原房间, s.HRemark 备注, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_EmpTempRoomQuitBillMain m
  left join h_v_OF_EmpTempRoomQuitBillSub s on s.HInterID=m.HInterID
  left join Gy_Employee mg on mg.HItemID=m.HManagerID
  left join Gy_Employee kp on kp.HItemID=m.HKeepID;
create view h_v_OF_EmpChangeRoomBillList as
select m.HInterID hmainid, s.HEntryID hsubid, m.HBillNo 单据号, m.HDate 日期, mg.HName 主管, kp.HName 宿管员, m.HRequestNote 原因,
  s.HEmpNumber 换寝人代码, s.HEmpName 换寝人, s.HDeptName 所属部门, s.HOldBuildingName 原楼号, s.HOldHouseTypeName 原房间类型, s.HOldDormName 原房间, s.HBuildingName 新楼号, s.HHouseTypeName 新房间类型, s.HDormName 新房间, s.HRemark 备注, m.HRemark 表头备注,
  m.HMaker 制单人, m.HMakeDate 制单日期, m.HChecker 审核人, m.HCheckDate 审核日期, m.HCloseMan 关闭人, m.HCloseDate 关闭日期,
  m.HDeleteMan 作废人, m.HDeleteDate 作废日期, m.HUpDater 修改人, m.HUpDateDate 修改日期
from OF_EmpChangeRoomBillMain m
  left join h_v_OF_EmpChangeRoomBillSub s on s.HInterID=m.HInterID
  left join Gy_Employee mg on mg.HItemID=m.HManagerID
  left join Gy_Employee kp on kp.HItemID=m.HKeepID;

-- Base data: the lists the pickers show (DAL.ClsGy_*_View, BLL.ClsBaseSelect) with a few rows each,
-- and the store of attached files (OA_Accessories, oa_PicBill) that BLL.ClsXt_FileCtrl writes and reads.
create table Gy_Department (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_Employee (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '', HDeptID bigint not null default 0);
create table Gy_Unit (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_Material (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '', HModel varchar(100) not null default '', HUnitID bigint not null default 0);
create table Gy_Warehouse (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_StockPlaceGroup (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_StockPlace (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_Property (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_WorkType (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_ErrType (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_Building (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_Dorm (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_HouseType (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');
create table Gy_ConveyComp (HItemID bigserial primary key, HNumber varchar(50) not null default '', HName varchar(100) not null default '');

insert into Gy_Department (HNumber, HName) values ('01', '行政部'), ('02', '生产部'), ('03', '财务部');
insert into Gy_Employee (HNumber, HName, HDeptID) values ('001', '张三', 1), ('002', '李四', 2), ('003', '王五', 3);
insert into Gy_Unit (HNumber, HName) values ('01', '个'), ('02', '箱'), ('03', '件');
insert into Gy_Material (HNumber, HName, HModel, HUnitID) values ('M001', '办公椅', '标准', 1), ('M002', '打印纸', 'A4', 2), ('M003', '工作服', 'L', 3);
insert into Gy_Warehouse (HNumber, HName) values ('01', '总仓'), ('02', '行政仓');
insert into Gy_StockPlaceGroup (HNumber, HName) values ('01', '货架组');
insert into Gy_StockPlace (HNumber, HName) values ('01', 'A区'), ('02', 'B区');
insert into Gy_Property (HNumber, HName) values ('01', '自制'), ('02', '外购');
insert into Gy_WorkType (HNumber, HName) values ('01', '普工'), ('02', '电工'), ('03', '焊工');
insert into Gy_ErrType (HNumber, HName) values ('01', '设备异常'), ('02', '质量异常'), ('03', '其他');
insert into Gy_Building (HNumber, HName) values ('01', '一号楼'), ('02', '二号楼');
insert into Gy_Dorm (HNumber, HName) values ('101', '101室'), ('102', '102室'), ('201', '201室');
insert into Gy_HouseType (HNumber, HName) values ('01', '四人间'), ('02', '双人间');
insert into Gy_ConveyComp (HNumber, HName) values ('01', '顺丰速运'), ('02', '中国邮政');

-- Attached files: of a record (FFileID) of a kind (FType: frmFK's, frmWorkBill's, frmGG3's MainType),
-- or of a bill (FType = its bill type, FBillNo = its number: BLL.Xt_File).
create table OA_Accessories (FItemID bigserial primary key, FFileID bigint not null default 0, FType integer not null default 0,
  FFlag integer not null default 0, FBillNo varchar(50) not null default '', FPath varchar(500) not null default '',
  FFileName varchar(255) not null default '', FUpMan varchar(50) not null default '', FFile bytea);
-- Files sent from one operator to another in a chat (frmSMsg).
create table oa_PicBill (ID bigserial primary key, MainID integer not null default 0, sPath varchar(500) not null default '',
  sFileName varchar(255) not null default '', operator varchar(50) not null default '', ROperator varchar(50) not null default '',
  LoadDate varchar(50) not null default '', HBillStatus integer not null default 0, Pic bytea);

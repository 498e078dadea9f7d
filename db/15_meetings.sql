-- Meetings, meeting items, the address book and its departments.
create table oa_meetingitem (
  HItemID bigserial primary key,
  HNumber varchar(50) not null default '',
  HName varchar(100) not null default '',
  HRemark varchar(255) not null default '',
  HStopflag integer not null default 0
);
insert into oa_meetingitem (HNumber, HName) values ('001', '反馈项目');

create view h_v_Oa_MeetingitemList as
select HItemID, HNumber 项目代码, HName 项目名称, HRemark 备注, HStopflag 停用
from oa_meetingitem;

-- One row of a meeting's minutes; HType '1' rows are brought in from the feedback (h_p_OA_FKInfoToMeeting).
create table oa_meetingbill (
  HInterID bigserial primary key,
  HMeetID bigint not null default 0,
  HType varchar(10) not null default '0',
  HDate timestamp not null default current_date,
  HFKID bigint not null default 0,
  HItemNumber varchar(100) not null default '',
  HItemModel varchar(255) not null default '',
  HContext varchar(4000) not null default '',
  HMaker varchar(50) not null default '',
  HChecker varchar(50) not null default '',
  HCheckDate timestamp
);

create view h_v_Oa_MeetingbillList as
select b.HInterID hmainid, b.HInterID FitemID, b.HInterID, i.HNumber 项目代码, i.HName 项目名称,
  to_char(b.HDate, 'YYYY-MM-DD') 日期, b.HItemNumber 物料代码, b.HItemModel 规格型号, b.HContext 内容,
  b.HMaker 制单人, b.HChecker, b.HCheckDate
from oa_meetingbill b left join oa_meetingitem i on i.HItemID = b.HMeetID;

-- The open feedback into today's meeting of an item, as unchecked rows of type '1'.
create function h_p_OA_FKInfoToMeeting(p_itemid bigint, p_user varchar) returns void as $$
begin
  insert into oa_meetingbill (HMeetID, HType, HDate, HFKID, HItemNumber, HItemModel, HContext, HMaker)
  select p_itemid, '1', current_date, f.id, coalesce(f.ItemNumber, ''), coalesce(f.ItemModel, ''), coalesce(f.context, ''), p_user
  from oa_fkmain f
  where coalesce(f.isend, 0) = 0
    and not exists (select 1 from oa_meetingbill b where b.HMeetID = p_itemid and b.HFKID = f.id and b.HDate = current_date);
end;
$$ language plpgsql;

-- The address book's departments are the program's departments.
create view deptlist as
select HItemID fitemid, HNumber Fnumber, HName Fname from Gy_Department;

create table EmployeeCon (
  FitemID bigserial primary key,
  Deptid bigint not null default 0,
  Fnumber varchar(50) not null default '',
  Fname varchar(100) not null default '',
  Tel varchar(50) not null default '',
  InnerTel varchar(50) not null default '',
  Mobile varchar(50) not null default '',
  Email varchar(100) not null default '',
  Virtual varchar(50) not null default '',
  FRemark varchar(255) not null default ''
);

create view h_v_EmployeeConList as
select e.FitemID, e.Deptid, e.Fnumber 通讯录代码, e.Fname 姓名, d.Fname 部门, e.Tel 电话, e.InnerTel 内线,
  e.Mobile 手机, e.Email 邮箱, e.Virtual 虚拟网, e.FRemark 备注
from EmployeeCon e left join deptlist d on d.fitemid = e.Deptid;

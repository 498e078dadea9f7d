-- Feedback, announcements, forum, chat and work contact bills: the tables their screens' own SQL reads and writes.
-- Flags that the SQL compares with 0 and 1 are integers; isend stays null until the receiver closes the record.

-- Feedback (frmFK, frmFKList, frmFKView): the record, its replies (oa_fksub) and its receivers (oa_fksub2).
create table oa_fkmain (id bigint primary key, operator varchar(50) not null default '', roperator varchar(50) not null default '',
  roperator2 varchar(500) not null default '', context varchar(500) not null default '', description text not null default '',
  opdate timestamp, fdate timestamp, planno varchar(100) not null default '', itemnumber varchar(100) not null default '',
  itemmodel varchar(100) not null default '', herrtypeid bigint not null default 0, ispublic integer not null default 0,
  isread integer not null default 0, isback integer not null default 0, isend integer, islast integer,
  hasten integer not null default 0, rtransmitman varchar(500) not null default '', transmitman varchar(50) not null default '');
create table oa_fksub (mainid bigint not null, id integer not null, operator varchar(50) not null default '',
  context text not null default '', opdate timestamp, sisend integer, sislast integer);
create table oa_fksub2 (mainid bigint not null, subid integer not null, roperator varchar(50) not null default '',
  isread integer not null default 0, isknow integer not null default 0);

-- Announcements: meeting notices (oa_gg1), administrative (oa_gg2) and plain ones (oa_gg3, frmGG3), each with its
-- receivers; oa_ReadNum holds who has read which (sBill names the table).
create table oa_gg1 (id bigint primary key, mainid bigint not null default 0, operator varchar(50) not null default '',
  maker varchar(50) not null default '', context varchar(500) not null default '', description text not null default '',
  manager varchar(50) not null default '', addr varchar(200) not null default '', hnoteman varchar(50) not null default '',
  hsummary text not null default '', remark varchar(500) not null default '', workdate timestamp, hedate timestamp,
  sdate timestamp, opdate timestamp, makedate timestamp, isview integer not null default 0);
create table oa_gg2 (id bigint primary key, mainid bigint not null default 0, operator varchar(50) not null default '',
  maker varchar(50) not null default '', tm varchar(500) not null default '', description text not null default '',
  z varchar(200) not null default '', h varchar(200) not null default '', h2 varchar(200) not null default '',
  emp varchar(2000) not null default '', opdate timestamp, makedate timestamp, isview integer not null default 0);
create table oa_gg3 (like oa_gg2 including defaults including constraints including indexes);
create table oa_gg1sub (mainid bigint not null, subid integer not null, roperator varchar(50) not null default '',
  isread integer not null default 0, isknow integer not null default 0, description varchar(500) not null default '');
create table oa_gg2sub (like oa_gg1sub including defaults);
create table oa_gg3sub (like oa_gg1sub including defaults);
create table oa_ReadNum (mainid bigint not null, sbill varchar(50) not null, roperator varchar(50) not null);

-- The announcement that frmsysGG edits: one row, ID 1.
create table oa_sysGG (id integer primary key, sdesc text not null default '');
insert into oa_sysGG (id, sdesc) values (1, '');

-- Forum topics (frmLTList, frmLTView).
create table oa_ltmain (id bigserial primary key, operator varchar(50) not null default '', context varchar(500) not null default '',
  description text not null default '', opdate timestamp);

-- Chat messages (frmSMsg, QMsgList).
create table oa_msg (id bigserial primary key, fromoperator varchar(50) not null default '', tooperator varchar(50) not null default '',
  context text not null default '', opdate timestamp, isview integer not null default 0);

-- Work contact bills (frmWorkBill, frmWorkBillList, frmWorkBillView): as feedback, with the bill's own fields.
create table oa_workbillmain (id bigint primary key, operator varchar(50) not null default '', roperator varchar(50) not null default '',
  roperator2 varchar(500) not null default '', context varchar(500) not null default '', description text not null default '',
  opdate timestamp, fdate timestamp, ispublic integer not null default 0, isread integer not null default 0,
  isback integer not null default 0, isend integer, hasten integer not null default 0, hbilltype varchar(50) not null default '',
  hbillno varchar(50) not null default '', hcommdate timestamp, hlevel varchar(50) not null default '',
  hevaluatestatus varchar(50) not null default '', hremark varchar(500) not null default '',
  hcheckflowmainid bigint not null default 0, hbillstatus integer not null default 0);
create table oa_workbillsub (mainid bigint not null, id integer not null, operator varchar(50) not null default '',
  context text not null default '', opdate timestamp);
create table oa_workbillsub2 (like oa_fksub2 including defaults);

-- What OA_MinMsgBox pops up for an operator (roperator): each unread item with the type of viewer that its ShowBill
-- opens (msgtype), the id that viewer shows, the sender, the text and the time.
create view h_v_OA_MinMsgList as
select m.tooperator roperator, 0 msgtype, m.id msgid, m.fromoperator sender, m.context message, m.opdate from oa_msg m where m.isview = 0
union all select s.roperator, 1, g.id, g.operator, g.context, g.opdate from oa_gg1sub s join oa_gg1 g on g.mainid = s.mainid where s.isread = 0
union all select s.roperator, 2, g.id, g.operator, g.tm, g.opdate from oa_gg2sub s join oa_gg2 g on g.mainid = s.mainid where s.isread = 0
union all select s.roperator, 3, w.id, w.operator, w.context, w.opdate from oa_workbillsub2 s join oa_workbillmain w on w.id = s.mainid where s.isread = 0
union all select s.roperator, 4, f.id, f.operator, f.context, f.opdate from oa_fksub2 s join oa_fkmain f on f.id = s.mainid where s.isread = 0
union all select e.HReceiveMan, 5, e.HInterID, e.HSendMan, e.HDescription, e.HDate from OA_EmpMinMessageMain e where e.HReadFlag = false
union all select s.roperator, 6, g.id, g.operator, g.tm, g.opdate from oa_gg3sub s join oa_gg3 g on g.mainid = s.mainid where s.isread = 0;

-- The numbering of bills: the next internal id of each bill type.
create table xt_billid (hbilltype varchar(50) primary key, hinterid bigint not null);
-- one counter for all bill types, so that no two records share an internal id (attachments are found by it)
create sequence xt_billid_seq;
create function h_p_CreateBillID(p_type varchar) returns bigint as $$
  insert into xt_billid values (p_type, nextval('xt_billid_seq'))
  on conflict (hbilltype) do update set hinterid = excluded.hinterid
  returning hinterid;
$$ language sql;

-- The operators: name, last login; hsuper = 1 gives every right.
create table gy_czygl (czymc varchar(50) primary key, logintime timestamp, hsuper integer not null default 0);
-- The rights: an operator has a right when a row names it (or when he is hsuper).
create table xt_czyqx (czymc varchar(50) not null references gy_czygl, hrightname varchar(100) not null,
  primary key (czymc, hrightname));
insert into gy_czygl (czymc, hsuper) values ('admin', 1), ('guest', 0);

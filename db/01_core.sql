-- The numbering of bills: the next internal id of each bill type.
create table xt_billid (hbilltype varchar(50) primary key, hinterid bigint not null);
create function h_p_CreateBillID(p_type varchar) returns bigint as $$
  insert into xt_billid values (p_type, 1)
  on conflict (hbilltype) do update set hinterid = xt_billid.hinterid + 1
  returning hinterid;
$$ language sql;

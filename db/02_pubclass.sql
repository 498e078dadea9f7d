-- The numbering of bills: the last bill number given for each bill type.
create table xt_billcode (hbilltype varchar(50) primary key, hbillno bigint not null);
create function h_p_CreateBillCode(p_type varchar) returns varchar as $$
  insert into xt_billcode values (p_type, 1)
  on conflict (hbilltype) do update set hbillno = xt_billcode.hbillno + 1
  returning lpad(hbillno::text, 6, '0');
$$ language sql;

-- Stand-in for Microsoft SQL Server: the T-SQL functions and operators that the program's SQL uses and
-- PostgreSQL lacks. TSqlRewrite.cs turns convert(varchar(n),x,style) into convert(n,x,style) and
-- datediff(mi,a,b) into datediff('mi',a,b) before a statement runs.

create function getdate() returns timestamp as 'select statement_timestamp()::timestamp(3)' language sql stable;

create function isnull(p_value anycompatible, p_default anycompatible) returns anycompatible
  as 'select coalesce(p_value, p_default)' language sql immutable;

-- convert(varchar(n), date, style) for the styles used: 108 hh:mi:ss, 110 mm-dd-yyyy, 120 yyyy-mm-dd hh:mi:ss.
create function convert(p_length integer, p_value timestamp, p_style integer) returns varchar as $$
  select left(to_char(p_value, case p_style when 108 then 'HH24:MI:SS' when 110 then 'MM-DD-YYYY'
                                            when 120 then 'YYYY-MM-DD HH24:MI:SS' end), p_length)::varchar;
$$ language sql immutable;

-- datediff(mi, a, b): the minute boundaries crossed from a to b.
create function datediff(p_part text, p_begin timestamp, p_end timestamp) returns integer as $$
  select case lower(p_part) when 'mi' then
    (extract(epoch from date_trunc('minute', p_end) - date_trunc('minute', p_begin)) / 60)::integer end;
$$ language sql immutable;

-- 'a' + b joins strings; null on either side gives null.
create function tsql_concat(text, text) returns text as 'select $1 || $2' language sql immutable strict;
create operator + (leftarg = text, rightarg = text, function = tsql_concat);

-- A date compared with a string converts the string to a date.
create function tsql_date_eq(timestamp, varchar) returns boolean as 'select $1 = $2::timestamp' language sql stable;
create operator = (leftarg = timestamp, rightarg = varchar, function = tsql_date_eq);

-- DialupMonitor.mdb for the Jet stand-in (a SQLite file): one row a recorded session.
-- DdateTime holds the DateTime.ToString() text, e.g. 12/14/2026 08:53:56; the day is the text
-- before the first space, the month its first part and its year (12/2026).
create table DialupMonitor (
  IID integer primary key autoincrement,
  DdateTime text,
  Sseconds double,
  WholeMinutes integer,
  DdateTimeString text,
  UserName text
);

create view LineReport as
  select DdateTime, Sseconds, WholeMinutes, UserName from DialupMonitor order by IID;

create view DailySums as
  select substr(DdateTime, 1, instr(DdateTime, ' ') - 1) as Day,
    sum(Sseconds) as Seconds, sum(WholeMinutes) as Minutes
  from DialupMonitor group by Day order by min(IID);

create view DailyUserSums as
  select substr(DdateTime, 1, instr(DdateTime, ' ') - 1) as Day, UserName,
    sum(Sseconds) as Seconds, sum(WholeMinutes) as Minutes
  from DialupMonitor group by Day, UserName order by min(IID);

create view MonthlyUserSums as
  select substr(DdateTime, 1, instr(DdateTime, '/') - 1) || '/' || substr(DdateTime, instr(DdateTime, ' ') - 4, 4) as Month,
    UserName, sum(Sseconds) as Seconds, sum(WholeMinutes) as Minutes
  from DialupMonitor group by Month, UserName order by min(IID);

create view MonthlySums as
  select substr(DdateTime, 1, instr(DdateTime, '/') - 1) || '/' || substr(DdateTime, instr(DdateTime, ' ') - 4, 4) as Month,
    sum(Sseconds) as Seconds, sum(WholeMinutes) as Minutes
  from DialupMonitor group by Month order by min(IID);

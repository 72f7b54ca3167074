-- Tables of the SECURITY library (T-SQL), with the columns its SQL reads and writes.
CREATE TABLE ZMSZ (
    RYBH varchar(20) NOT NULL PRIMARY KEY,
    JMFG varchar(10),
    YMHS int,
    SYXSHS int,
    KJCDXS char(1),
    KJCDSZ varchar(200),
    ZMXXSZ varchar(200)
);

CREATE TABLE ErrorLog (
    id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RequestPath varchar(200),
    ExceptionMessage varchar(3500),
    IpAddres varchar(30),
    ExceptionStackTrace text,
    Qtxx varchar(3500),
    ExceptionTime datetime
);

CREATE TABLE RCAP (
    ID int NOT NULL PRIMARY KEY,
    RCZT varchar(200),
    KSRQ datetime,
    JSRQ datetime,
    DQZT int,
    LRR varchar(20)
);

CREATE TABLE TZGG (
    ID int NOT NULL PRIMARY KEY,
    BT varchar(200),
    FBSJ datetime,
    XSTS int,
    TZFW char(1),
    SHZT char(1)
);

CREATE TABLE TZGGQX (
    TZGGBH int NOT NULL,
    RYBH varchar(2000),
    BMBH varchar(2000)
);

CREATE TABLE XWGL (
    XXBH int NOT NULL PRIMARY KEY,
    XXBT varchar(200),
    FBSJ datetime,
    XXDJCS int,
    SHJB int
);

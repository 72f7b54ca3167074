-- Sample rows for the example: person 1001 of department 01, with one schedule entry, two notices
-- (one for everybody, one for department 01 only) and one news item.
INSERT INTO ZMSZ (RYBH, JMFG, YMHS, SYXSHS, KJCDXS, KJCDSZ, ZMXXSZ) VALUES ('1001', '1', 10, 5, '1', 'grrz;zmsz;', 'dbsy;tzgg;xw;dzyj');
INSERT INTO RCAP (ID, RCZT, KSRQ, JSRQ, DQZT, LRR) VALUES (1, '部门例会', getdate(), getdate(), 1, '1001');
INSERT INTO TZGG (ID, BT, FBSJ, XSTS, TZFW, SHZT) VALUES (1, '全体通知', getdate(), 30, '0', '1');
INSERT INTO TZGG (ID, BT, FBSJ, XSTS, TZFW, SHZT) VALUES (2, '部门通知', getdate(), 30, '1', '1');
INSERT INTO TZGGQX (TZGGBH, RYBH, BMBH) VALUES (2, ';', ';01;');
INSERT INTO XWGL (XXBH, XXBT, FBSJ, XXDJCS, SHJB) VALUES (1, '新闻一则', getdate(), 3, 1);

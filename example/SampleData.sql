-- A few rows for trying the screens, loaded with the tables when the database file is new.
insert into T_HR_Employee (EmpID, EmpName, GroupID) values (1, '张三', 'G1');
insert into T_HR_Group (GroupID, GroupName) values ('G1', '甲班');
insert into T_HR_Shift (ShiftID, ShiftName) values ('S1', '白班');
insert into T_BD_ProductInfo (ProductID, ProductName, ProductType, Speed, Volatage) values (101, 'CMP-100', 'T1', '3000', '220');
insert into T_BD_ProductInfo (ProductID, ProductName, ProductType, Speed, Volatage) values (102, 'CMP-200', 'T2', '3600', '380');
insert into T_BD_SubStation (StationID, StationCode, StationName, PLCName) values (1, 'ST01', '装配工位', 'A1');
insert into T_BD_SubStation (StationID, StationCode, StationName, PLCName) values (2, 'ST02', '检测工位', 'A4');
insert into T_RP_ShiftInfo (ShiftNo, EmpID, MachineNo, ShiftID, GroupID, PlanAmount, RealAmount, DownLoadFlag, CreateTime) values ('P001', '1', '101', 'S1', 'G1', 100, 80, '2', '2026-12-01 08:00:00');
insert into T_RP_ShiftInfo (ShiftNo, EmpID, MachineNo, ShiftID, GroupID, PlanAmount, RealAmount, DownLoadFlag, CreateTime) values ('P002', '1', '102', 'S1', 'G1', 50, 50, '2', '2026-12-02 08:00:00');
insert into T_RP_ShiftInfo (ShiftNo, EmpID, MachineNo, ShiftID, GroupID, PlanAmount, RealAmount, DownLoadFlag, CreateTime) values ('P003', '1', '101', 'S1', 'G1', 120, 30, '1', '2026-12-03 08:00:00');
insert into T_RP_ShiftInfo (ShiftNo, EmpID, MachineNo, ShiftID, GroupID, PlanAmount, RealAmount, DownLoadFlag, CreateTime) values ('P004', '1', '102', 'S1', 'G1', 80, 0, '0', '2026-12-04 08:00:00');
insert into T_AlarmInfo (WorkName, AlarmTime, AlarmText) values ('Line1', '2026-12-04 09:30:00', '排气温度过高');

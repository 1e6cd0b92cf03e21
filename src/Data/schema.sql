-- The tables and columns that the plug-in's SQL names. DownLoadFlag holds the plan state codes
-- '0' waiting, '1' running, '2' completed, '3' terminated.
CREATE TABLE T_HR_Employee (EmpID INTEGER PRIMARY KEY, EmpName TEXT, CardNo TEXT, DeptID TEXT, PostID TEXT, StateID TEXT, GroupID TEXT, StationID TEXT, LeaderFlag TEXT, RecorderID TEXT, RecordTime DATETIME, Passwd TEXT, Remark TEXT);
CREATE TABLE T_HR_Group (GroupID TEXT PRIMARY KEY, GroupName TEXT, Description TEXT, RecorderID TEXT, RecordTime DATETIME);
CREATE TABLE T_HR_Shift (ShiftID TEXT PRIMARY KEY, ShiftName TEXT, BeginTime DATETIME, EndTime DATETIME, Description TEXT, RecorderID TEXT, RecordTime DATETIME);
CREATE TABLE T_BD_ProductInfo (ID INTEGER PRIMARY KEY AUTOINCREMENT, ProductID INTEGER, ProductName TEXT, ProductCode TEXT, ProductType TEXT, UserID TEXT, UpdateTime DATETIME, ToolCarNo TEXT, Supplier TEXT, PartNum TEXT, SoftVersion TEXT, Yieldly TEXT, ReturnCount TEXT, Machine TEXT, ShopID TEXT, TurnTo TEXT, Oil TEXT, Freezing TEXT, Speed TEXT, Volatage TEXT, Name TEXT, Template TEXT, PrintType TEXT);
CREATE TABLE T_BD_SubStation (ID INTEGER PRIMARY KEY AUTOINCREMENT, StationID INTEGER, StationCode TEXT, StationName TEXT, PLCName TEXT);
CREATE TABLE T_RP_ShiftInfo (ShiftNo TEXT PRIMARY KEY, EmpID TEXT, ComputerName TEXT, MachineNo TEXT, CarryTime DATETIME, ShiftID TEXT, GroupID TEXT, RecorderID TEXT, RecordTime DATETIME, PlanAmount INTEGER, RealAmount INTEGER, DownLoadFlag TEXT, BeginTime DATETIME, EndTime DATETIME, CreateTime DATETIME);
CREATE TABLE T_RP_ProductChangeInfo (id INTEGER PRIMARY KEY AUTOINCREMENT, ProductId INTEGER, PersonInCharge TEXT, Operator TEXT, BeginTime DATETIME, EndTime DATETIME, InsertTime DATETIME, LineName TEXT);
CREATE TABLE SCADA_PRAMERTER_VALUE (DeviceID TEXT, CompleteCount INTEGER, QtyCount INTEGER);
CREATE TABLE base_Device_State (DeviceID TEXT, DeviceState TEXT, LineID TEXT);

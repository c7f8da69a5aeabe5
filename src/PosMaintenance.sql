-- POS维护单数据库：表与初始数据（SQLite）
CREATE TABLE PosMaintenance (PosMaintenanceID TEXT PRIMARY KEY, PosMaintenanceDate DATETIME, CompletionDate DATETIME, Description TEXT,
  Type INTEGER, Operator TEXT, Input_Date DATETIME, Posted BIT DEFAULT 0, PostUser TEXT, PostedDate DATETIME, Cancel BIT DEFAULT 0,
  CancelUser TEXT, CancelDate DATETIME);
CREATE TABLE PosMaintenanceCustomer (PosMaintenanceID TEXT, Customer_ID TEXT, MachineID TEXT, Completed BIT DEFAULT 0, BillCount INTEGER, Data TEXT);
CREATE TABLE PosMaintenanceModule (PosMaintenanceID TEXT, ModuleID TEXT);
CREATE TABLE DictPosMaintenanceModule (ModuleID TEXT PRIMARY KEY, ModuleName TEXT, DisplayIndex INTEGER);
CREATE TABLE CustomerType (CustomerType_ID TEXT PRIMARY KEY, CustomerTypeName TEXT);
CREATE TABLE Customer (Customer_ID TEXT PRIMARY KEY, Abbrev TEXT, CustomerType_ID TEXT, Disabled BIT DEFAULT 0);
CREATE TABLE Users (UserID TEXT PRIMARY KEY, UserName TEXT);
CREATE TABLE UserRight (UserID TEXT, ModuleID TEXT, RightName TEXT);
CREATE TABLE UserCustomer (UserID TEXT, Customer_ID TEXT);
CREATE TABLE SystemOption (OptionName TEXT PRIMARY KEY, OptionValue TEXT);
CREATE TABLE Language (ModuleID TEXT, LangKey TEXT, LangText TEXT);
CREATE TABLE OperateLog (OperateType INTEGER, FileName TEXT, ModuleName TEXT, Operation TEXT, BillID TEXT, Remark TEXT, UserID TEXT, OperateTime DATETIME);
CREATE TABLE GridLayout (FormName TEXT, UserID TEXT, ViewName TEXT, FieldName TEXT, Visible BIT, VisibleIndex INTEGER, Width INTEGER);

INSERT INTO DictPosMaintenanceModule VALUES ('M01', '商品资料', 3), ('M02', '会员资料', 1), ('M03', '价格资料', 4), ('M04', '促销资料', 2);
INSERT INTO CustomerType VALUES ('T1', '直营店'), ('T2', '加盟店');
INSERT INTO Customer VALUES ('S001', '一号店', 'T1', 0), ('S002', '二号店', 'T1', 0), ('S003', '三号店', 'T2', 0),
  ('S004', '四号店', 'T2', 0), ('S005', '五号店', 'T2', 1);
INSERT INTO Users VALUES ('admin', '管理员'), ('clerk', '店员');
INSERT INTO UserRight VALUES ('admin', 'PosMaintenance', 'New'), ('admin', 'PosMaintenance', 'Modify'), ('admin', 'PosMaintenance', 'Delete'),
  ('admin', 'PosMaintenance', 'Save'), ('admin', 'PosMaintenance', 'Cancel'), ('admin', 'PosMaintenance', 'Post'), ('admin', 'PosMaintenance', 'Disabled'),
  ('clerk', 'PosMaintenance', 'New'), ('clerk', 'PosMaintenance', 'Modify'), ('clerk', 'PosMaintenance', 'Save'), ('clerk', 'PosMaintenance', 'Cancel');
INSERT INTO UserCustomer VALUES ('admin', 'S001'), ('admin', 'S002'), ('admin', 'S003'), ('admin', 'S004'), ('admin', 'S005'),
  ('clerk', 'S001'), ('clerk', 'S005');
INSERT INTO SystemOption VALUES ('MaxSizeCount', '500'), ('MaintenanceCheckPosDayBalance', '1');
INSERT INTO Language VALUES ('Common', 'Message', '提示');
INSERT INTO GridLayout VALUES ('PosMaintenanceForm', 'admin', 'devGridView1', 'Description', 1, 3, 240);

-- 一张已审核的单据，一号店的 1 号机上报了 2 张未上传的核销单
INSERT INTO PosMaintenance VALUES ('PM202612010001', '2026-12-01 00:00:00', NULL, '一号店收银机重装', 2, 'admin', '2026-12-01 09:00:00',
  1, 'admin', '2026-12-01 09:30:00', 0, NULL, NULL);
INSERT INTO PosMaintenanceModule VALUES ('PM202612010001', 'M01'), ('PM202612010001', 'M03');
INSERT INTO PosMaintenanceCustomer VALUES ('PM202612010001', 'S001', 'S001-01', 1, 2, '<LocalCheck>
<CheckOrder><CheckOrderID>XS0001</CheckOrderID><CheckDate>2026-11-30</CheckDate></CheckOrder>
<CheckOrder><CheckOrderID>XS0002</CheckOrderID><CheckDate>2026-12-01</CheckDate></CheckOrder>
<CheckOrderDetail><CheckOrderID>XS0001</CheckOrderID><Goods_ID>G001</Goods_ID><Quantity>2</Quantity><Price>15.00</Price></CheckOrderDetail>
<CheckOrderDetail><CheckOrderID>XS0001</CheckOrderID><Goods_ID>G002</Goods_ID><Quantity>1</Quantity><Price>8.50</Price></CheckOrderDetail>
<CheckOrderDetail><CheckOrderID>XS0002</CheckOrderID><Goods_ID>G003</Goods_ID><Quantity>3</Quantity><Price>4.00</Price></CheckOrderDetail>
</LocalCheck>'), ('PM202612010001', 'S001', 'S001-02', 0, 0, NULL);

CREATE TABLE AttendanceTbl (Username nvarchar(50), Password nvarchar(50), designation nvarchar(50), Date nvarchar(50), Attendance nvarchar(50), statuss nvarchar(50), Findreq nvarchar(50), ReqType nvarchar(50));
CREATE TABLE RequestTbl (EmployeName nvarchar(50), Reqtype nvarchar(50), Dates nvarchar(50), Reason nvarchar(4000), ManagerName nvarchar(50));
INSERT INTO AttendanceTbl (Username, Password, designation, Date, Attendance, statuss, Findreq, ReqType) VALUES ('demo_user', '<password>', 'Employee', '12/1/2026', 'present', '', '', '');
INSERT INTO AttendanceTbl (Username, Password, designation, Date, Attendance, statuss, Findreq, ReqType) VALUES ('demo_manager', '<password>', 'Manager', '12/1/2026', 'present', '', '', '');

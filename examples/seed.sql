CREATE TABLE Invoices (No INTEGER PRIMARY KEY, Customer TEXT, Total INTEGER);
INSERT INTO Invoices VALUES (1001, 'شرکت نمونه', 2500000), (1002, 'Sample Co.', 730000);

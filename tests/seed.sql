CREATE TABLE Customers (Id INTEGER PRIMARY KEY, Name TEXT, Note TEXT);
INSERT INTO Customers VALUES (1, 'علی رضایی', NULL), (2, 'Sara', 'vip');

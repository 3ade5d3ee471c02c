-- Tables for Rewards2ModelContainer, as the maps in src/Model.cs name them (table per type).
CREATE TABLE People (
    Id integer PRIMARY KEY AUTOINCREMENT NOT NULL,
    Name nvarchar NOT NULL
);
CREATE TABLE People_Customers (
    Id int PRIMARY KEY NOT NULL REFERENCES People (Id),
    CustomerType int NOT NULL,
    Discount decimal NOT NULL
);
CREATE TABLE People_Employees (
    Id int PRIMARY KEY NOT NULL REFERENCES People (Id),
    EmployeeType int NOT NULL
);
CREATE TABLE People_Managers (
    Id int PRIMARY KEY NOT NULL REFERENCES People (Id),
    Discount decimal NOT NULL
);
CREATE TABLE Purchases (
    Id integer PRIMARY KEY AUTOINCREMENT NOT NULL,
    PurchaseDate datetime NOT NULL,
    Amount decimal NOT NULL,
    CustomersId int NOT NULL,
    PeopleId int NOT NULL REFERENCES People (Id)
);

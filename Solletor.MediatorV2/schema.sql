CREATE TABLE Product (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(200) NOT NULL,
    Price decimal(18, 4) NOT NULL,
    IsActive bit NOT NULL,
    IsOutlet bit NULL
);

CREATE TABLE ProductDiscount (
    Id int NOT NULL PRIMARY KEY,
    ProductId int NOT NULL REFERENCES Product (Id),
    DiscountPercent decimal(18, 4) NOT NULL,
    StartDate date NOT NULL,
    EndDate date NOT NULL
);

CREATE TABLE Book (
    IDBook int PRIMARY KEY,
    Name nvarchar(100),
    Amount int,
    Price decimal(10, 2)
);

CREATE OR ALTER PROCEDURE dbo.[SaveLinkedCustomers]
    @items dbo.[LinkedCustomerType] READONLY
AS
BEGIN
    SET NOCOUNT ON;
    DELETE l FROM dbo.[LinkedCustomer] AS l
    WHERE l.[CustomerId] IN (SELECT [CustomerId] FROM @items)
      AND NOT EXISTS (SELECT 1 FROM @items AS s WHERE s.[CustomerId] = l.[CustomerId] AND s.[LinkedCustomerId] = l.[LinkedCustomerId]);
    INSERT INTO dbo.[LinkedCustomer] ([CustomerId], [LinkedCustomerId])
        SELECT DISTINCT s.[CustomerId], s.[LinkedCustomerId] FROM @items AS s
        WHERE NOT EXISTS (SELECT 1 FROM dbo.[LinkedCustomer] AS l WHERE l.[CustomerId] = s.[CustomerId] AND l.[LinkedCustomerId] = s.[LinkedCustomerId]);
END

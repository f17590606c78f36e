CREATE TABLE [dbo].[Orders](
	[OrderID] [int] IDENTITY(1,1) NOT NULL,
	[CustomerID] [int] NOT NULL,
	[Amount] [decimal](10, 2) NOT NULL,
	[Quantity] [smallint] NULL,
	[OrderDate] [date] NULL
)

CREATE TABLE [dbo].[Customers](
	[CustomerID] [int] IDENTITY(1,1) NOT NULL,
	[Name] [nvarchar](50) NOT NULL,
	[Status] [varchar](10) NULL,
	[CreditLimit] [decimal](18, 2) NULL,
	[Created] [datetime2](7) NULL
)

/*
 * Loads sample data from XML files embedded as application resources and maps it into Customer,
 * Employee, Order, Order_Detail, Product and AddressBook objects. Each read builds a resource URI
 * with GetResourceUri, opens it through Application.GetResourceStream and parses the whole stream
 * with LoadDocument. Customers, employees and orders are cached in fields after the first
 * successful read, so later calls return the same collections. AddNewCustomer and DeleteCustomer
 * only take effect once GetCustomers has filled the customer cache. Orders are linked to their
 * details, and details to products, while they are read; employees and orders are cross-linked by
 * SetEmployeeOrders on every GetEmployees or GetOrders call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Globalization;
using Examples.GridView.CS;

namespace Telerik.Windows.Examples
{
	#region Repositories

	internal class XmlRepository : Repository
	{
		#region Constants

		/// <summary>
		/// Paths are relative to the assembly's component root; GetResourceUri turns them into
		/// resource URIs.
		/// </summary>
		protected const string EmployeesDataSource = @"DataSources/Employees.xml";
		protected const string OrdersDataSource = @"DataSources/Orders.xml";
		protected const string OrderDetailsDataSource = @"DataSources/OrderDetails.xml";
		protected const string AddressBookDataSource = @"DataSources/AddressBook.xml";
		protected const string AlphabeticalListOfProductsDataSource = @"DataSources/AlphabeticalListOfProducts.xml";
		protected const string CustomersDataSource = @"DataSources/Customers.xml";

		#endregion

		#region Class Members

		/// <summary>
		/// Stays null until GetCustomers reads the customer file, and while it is null
		/// AddNewCustomer and DeleteCustomer do nothing.
		/// </summary>
		ObservableCollection<Customer> customers;
		ObservableCollection<Employee> employees;
		ObservableCollection<Order> orders;


		#endregion

		#region Properties

		/// <summary>
		/// Loaded on first access. If the resource is missing, the reader returns null, the field
		/// stays null, and the next access tries the read again.
		/// </summary>
		ObservableCollection<Employee> Employees
		{
			get
			{
				if (this.employees == null)
				{
					this.employees = ReadEmployeesFromXML();
				}

				return this.employees;
			}
		}

		/// <summary>
		/// Works like Employees: it caches on first access and retries while the resource is
		/// missing.
		/// </summary>
		ObservableCollection<Order> Orders
		{
			get
			{
				if (this.orders == null)
				{
					this.orders = ReadOrdersFromXML();
				}

				return this.orders;
			}
		}

		#endregion

		#region Overrides


		public override System.Collections.Generic.IEnumerable<Customer> GetCustomers()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(CustomersDataSource));
			if (info == null)
				return null;
			
			// The document is loaded on every call, but it is mapped only while the cache is
			// empty. Later calls return the cached collection, including any customers added or
			// removed since.
			var xmlDocument = LoadDocument(info.Stream);
			if (this.customers == null)
			{
				this.customers = GetCustomersFromDocument(xmlDocument);
			}

			return this.customers;
		}

		public override System.Collections.Generic.IEnumerable<Employee> GetEmployees()
		{
			// Linking runs on every call; the Contains check inside SetEmployeeOrders keeps
			// repeated calls from adding an order to an employee twice.
			this.SetEmployeeOrders();
			return this.Employees;
		}

		public override System.Collections.Generic.IEnumerable<Order> GetOrders()
		{
			this.SetEmployeeOrders();
			return this.Orders;
		}

		public override System.Collections.Generic.IEnumerable<Product> GetAlphabeticalListOfProducts()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(AlphabeticalListOfProductsDataSource));

			var xmlDocument = LoadDocument(info.Stream);

			// The element name uses the XML name encoding _x0020_ for each space.
			var elements = xmlDocument.Descendants("Alphabetical_x0020_List_x0020_of_x0020_Products");
			// Returns a lazy query, so each enumeration re-creates the Product objects. The
			// explicit casts and .Value throw if a required child element is absent. Picture is
			// stored as base64 text.
			return elements.Select(element => new Product
			{
				ProductID = (int)element.Element("ProductID"),
				ProductName = element.Element("ProductName").Value,
				SupplierID = (int)element.Element("SupplierID"),
				CategoryID = (int)element.Element("CategoryID"),
				QuantityPerUnit = element.Element("QuantityPerUnit").Value,
				UnitPrice = (decimal)element.Element("UnitPrice"),
				UnitsInStock = (int)element.Element("UnitsInStock"),
				UnitsOnOrder = (int)element.Element("UnitsOnOrder"),
				ReorderLevel = (int)element.Element("ReorderLevel"),
				Discontinued = (bool)element.Element("Discontinued"),
				CategoryName = element.Element("CategoryName").Value,
				Expr1 = element.Element("Expr1").Value,
                Description = element.Element("Description").Value,
                Picture = Convert.FromBase64String(element.Element("Picture").Value)
			});
		}

		public override System.Collections.Generic.IEnumerable<AddressBook> GetAddressBook()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(AddressBookDataSource));
			if (info == null)
				return null;

			var xmlDocument = LoadDocument(info.Stream);
			return this.GetAddressBookFromDocument(xmlDocument);
		}

		protected IEnumerable<AddressBook> GetAddressBookFromDocument(XDocument document)
		{
			// Built eagerly into a list. Every AddressBook element must have all five child
			// elements, or reading .Value on a null element throws.
			var addressBook = new List<AddressBook>();
			foreach (var element in document.Descendants("AddressBook"))
			{
				var addressBookItem = new AddressBook();
				addressBookItem.ID = (int)element.Element("ID");
				addressBookItem.FirstName = element.Element("FirstName").Value;
				addressBookItem.LastName = element.Element("LastName").Value;
				addressBookItem.Phone = element.Element("Phone").Value;
				addressBookItem.Picture = Convert.FromBase64String(element.Element("Picture").Value);

				addressBook.Add(addressBookItem);
			}

			return addressBook;
		}

		internal static Uri GetResourceUri(string resource)
		{
			// The assembly containing ExamplesDB supplies the name. For an assembly named
			// Examples, "DataSources/Customers.xml" becomes
			// "/Examples;component/DataSources/Customers.xml".
			var assemblyName = new System.Reflection.AssemblyName(typeof(ExamplesDB).Assembly.FullName);
			var fullUri = "/" + assemblyName.Name + ";component/" + resource;
			return new Uri(fullUri, UriKind.Relative);
		}

		protected ObservableCollection<Customer> GetCustomersFromDocument(XDocument document)
		{
			var customers = new ObservableCollection<Customer>();
			foreach (var element in document.Descendants("Customers"))
			{
				var customerItem = new Customer();
				customerItem.CustomerID = element.Element("CustomerID").Value;
				customerItem.CompanyName = element.Element("CompanyName").Value;
				customerItem.Country = element.Element("Country").Value;
				customerItem.City = element.Element("City").Value;
				customerItem.ContactName = element.Element("ContactName").Value;
				customerItem.ContactTitle = element.Element("ContactTitle").Value;
				customerItem.Address = element.Element("Address").Value;
				// PostalCode and Fax are optional and map to null when absent; every other child
				// element is required.
				customerItem.PostalCode = element.Element("PostalCode") != null ? element.Element("PostalCode").Value : null;
				customerItem.Phone = element.Element("Phone").Value;
				customerItem.Fax = element.Element("Fax") != null ? element.Element("Fax").Value : null;
				// The explicit bool conversion parses XML boolean text such as "true" or "1".
				customerItem.Bool = (bool)element.Element("Bool");

				customers.Add(customerItem);
			}

			return customers;
		}

		public override void AddNewCustomer(Customer customer)
		{
            if (this.customers != null)
            {
                // Adds to the cached ObservableCollection, so views bound to the result of
                // GetCustomers see the new item.
                this.customers.Add(customer);
            }
		}

		public override void DeleteCustomer(Customer customer)
		{
			if (customer != null && this.customers != null)
			{
				// Remove returns false and changes nothing if the customer is not in the
				// collection.
				this.customers.Remove(customer);
			}
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// Reads the whole document, then closes the reader and the resource stream.
		/// </summary>
		internal static XDocument LoadDocument(System.IO.Stream stream)
		{
			using (var reader = System.Xml.XmlReader.Create(stream, new System.Xml.XmlReaderSettings { CloseInput = true }))
			{
				return XDocument.Load(reader);
			}
		}

		private void SetEmployeeOrders()
		{
			// First pass: each employee gets every order with the same EmployeeID that it does not
			// already hold. For example, employee 5 with orders 10248 and 10254 gets both on the
			// first call and none on the next. This pass compares every order with every employee.
			foreach (var employee in this.Employees)
			{
				foreach (var order in this.Orders.Where(order => order.EmployeeID == employee.EmployeeID && !employee.Orders.Contains(order)))
				{
					employee.Orders.Add(order);
				}
			}

			// Second pass: each order points back to its employee, or to null when no employee has
			// that EmployeeID.
			foreach (var order in this.Orders)
			{
				order.Employee = this.Employees.Where(employee => order.EmployeeID == employee.EmployeeID).FirstOrDefault();
			}
		}

		private static ObservableCollection<Employee> ReadEmployeesFromXML()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(EmployeesDataSource));
			if (info == null)
				return null;

			var xmlDocument = LoadDocument(info.Stream);

			// Each field takes the first matching descendant; First throws if one is missing. The
			// dates are parsed with the current culture.
			var employees = xmlDocument.Descendants("Employee").Select(element => new Employee
			{
				Address = element.Descendants("Address").First().Value,
				BirthDate = DateTime.Parse(element.Descendants("BirthDate").First().Value),
				City = element.Descendants("City").First().Value,
				Country = element.Descendants("Country").First().Value,
				EmployeeID = int.Parse(element.Descendants("EmployeeID").First().Value),
				Extension = element.Descendants("Extension").First().Value,
				FirstName = element.Descendants("FirstName").First().Value,
				HireDate = DateTime.Parse(element.Descendants("HireDate").First().Value),
				HomePhone = element.Descendants("HomePhone").First().Value,
				LastName = element.Descendants("LastName").First().Value,
				Notes = element.Descendants("Notes").First().Value,
				Photo = element.Descendants("Photo").First().Value,
				PostalCode = element.Descendants("PostalCode").First().Value,
				Region = element.Descendants("Region").First().Value,
				Title = element.Descendants("Title").First().Value,
				TitleOfCourtesy = element.Descendants("TitleOfCourtesy").First().Value
			});

			// Copying the lazy query once fixes the Employee instances, so later linking works on
			// the same objects that are cached.
			var returnValue = new ObservableCollection<Employee>();
			foreach (var employee in employees)
			{
				returnValue.Add(employee);
			}

			return returnValue;
		}

		private static ObservableCollection<Order> ReadOrdersFromXML()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(OrdersDataSource));
			if (info == null)
				return null;

			var xmlDocument = LoadDocument(info.Stream);

			// ToList fixes the Order instances, so the objects linked to details below are the
			// ones returned. ShippedDate and ShipPostalCode are optional; the money and discount
			// fields are parsed with invariant culture.
			var orders = xmlDocument.Descendants("Orders").Select(element => new Order
			{
				CustomerID = element.Descendants("CustomerID").First().Value,
				EmployeeID = int.Parse(element.Descendants("EmployeeID").First().Value),
				Freight = decimal.Parse(element.Descendants("Freight").First().Value, NumberFormatInfo.InvariantInfo),
				OrderDate = DateTime.Parse(element.Descendants("OrderDate").First().Value),
				OrderID = int.Parse(element.Descendants("OrderID").First().Value),
				RequiredDate = DateTime.Parse(element.Descendants("RequiredDate").First().Value),
				ShipAddress = element.Descendants("ShipAddress").First().Value,
				ShipCity = element.Descendants("ShipCity").First().Value,
				ShipCountry = element.Descendants("ShipCountry").First().Value,
				ShipName = element.Descendants("ShipName").First().Value,
				ShippedDate = element.Descendants("ShippedDate").Any() ? DateTime.Parse(element.Descendants("ShippedDate").First().Value) : (DateTime?)null,
				ShipPostalCode = element.Descendants("ShipPostalCode").Any() ? element.Descendants("ShipPostalCode").First().Value : null,
				ShipVia = int.Parse(element.Descendants("ShipVia").First().Value)
			}).ToList();
			
			var orderDetails = GetOrderDetails().ToList();

			foreach (var order in orders)
			{
				// Details are matched by OrderID and added to their order's OrderDetails.
				var orderItemDetails = orderDetails.Where(orderDetail => order.OrderID == orderDetail.OrderID);
				foreach (var orderItemDetail in orderItemDetails)
				{
					order.OrderDetails.Add(orderItemDetail);
				}
			}

			foreach (var orderDetail in orderDetails)
			{
				// Each detail points back to its order. First throws if a detail's OrderID has no
				// matching order.
				orderDetail.Order = orders.Where(order => orderDetail.OrderID == order.OrderID).First();
			}

			var returnValue = new ObservableCollection<Order>();
			foreach (var order in orders)
			{
				returnValue.Add(order);
			}

			return returnValue;

		}

		public static IEnumerable<Order_Detail> GetOrderDetails()
		{
			var info = System.Windows.Application.GetResourceStream(GetResourceUri(OrderDetailsDataSource));
			if (info == null)
				return null;

			var xmlDocument = LoadDocument(info.Stream);

			var orderDetails = xmlDocument.Descendants("Order_x0020_Details").Select(element => new Order_Detail
			{
				Discount = float.Parse(element.Descendants("Discount").First().Value, NumberFormatInfo.InvariantInfo),
				OrderID = int.Parse(element.Descendants("OrderID").First().Value),
				ProductID = int.Parse(element.Descendants("ProductID").First().Value),
				Quantity = short.Parse(element.Descendants("Quantity").First().Value),
				UnitPrice = decimal.Parse(element.Descendants("UnitPrice").First().Value, NumberFormatInfo.InvariantInfo)
			});
			// Materializing is required: without it, every enumeration of the lazy query would
			// build new Order_Detail objects, and the Product assignments below and the links made
			// by the caller would be lost.
			orderDetails = orderDetails.ToList();


			// The product file is optional. When it is absent, each detail's Product is left
			// unset.
			info = System.Windows.Application.GetResourceStream(GetResourceUri("DataSources/Products.xml"));
			if (info != null)
			{
				xmlDocument = LoadDocument(info.Stream);

				// This query stays lazy, so every GetProductByProductID call re-enumerates it and
				// builds new Product objects. Details that share a ProductID therefore get
				// separate Product instances carrying only the ID and name.
				var products = xmlDocument.Descendants("Products").Select(element => new Product
				{
					ProductID = Convert.ToInt32(element.Descendants("ProductID").First().Value),
					ProductName = element.Descendants("ProductName").First().Value
				});

				foreach (var orderDetail in orderDetails)
				{
					orderDetail.Product = GetProductByProductID(products, orderDetail.ProductID);
				}
			}

			return orderDetails;
		}

		/// <summary>
		/// Linear search that returns the first product with a matching ID, or null when none
		/// matches.
		/// </summary>
		public static Product GetProductByProductID(IEnumerable<Product> products, int productID)
		{
			foreach (var product in products)
			{
				if (product.ProductID == productID)
				{
					return product;
				}
			}

			return null;
		}
		#endregion
	}

	#endregion
}

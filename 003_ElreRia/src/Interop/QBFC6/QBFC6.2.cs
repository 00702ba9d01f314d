#pragma warning disable 1591

namespace Interop.QBFC6
{
	
	
	/// <summary>
	/// The IMsgSetRequest interface supports: 
	///		* access to the request list 
	///		
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("F4F6279A-4A04-4CB6-8921-116ED2680474")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IMsgSetRequest
	{
		
		/// <summary>
		/// Create an "Attributes" element. The "Attributes" element contains general purpose attributes of a message set. This element is returned ONLY when applyQBXMLMajorVersion and applyQBXMLMinorVersion are set to values other than zero and is always the second element returned after the "Header" element. Use the AttributeType enumeration to set the attribute you need.  The attributes returned in the "Attributes" element can be limited by user preferences, per message set, in QuickBooks (via the Preferences dialog). The "CountryVersion" attribute will always be returned independent of any user preferences 
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		IAttributesRqSet Attributes
		{
			// A ComImport interface has no managed body, and each call goes through the COM slot
			// given by the member's position in the declaration. The getter's DispId has to match
			// the one on the property (1 here), because late-bound callers look it up by that
			// number. Reordering, inserting or removing members of this interface moves later
			// slots, so a call can land on the wrong host method.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
		}
		
		/// <summary>
		/// Creates a "ReceivePaymentAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create a ReceivePayment object. Call this method once for each ReceivePayment to be created. Use the IReceivePaymentAdd interface to access the ReceivePaymentAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		IReceivePaymentAdd AppendReceivePaymentAddRq();
		
		/// <summary>
		/// Creates a "TimeTrackingAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create a TimeTracking object. Call this method once for each TimeTracking to be created. Use the ITimeTrackingAdd interface to access the TimeTrackingAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(43)]
		ITimeTrackingAdd AppendTimeTrackingAddRq();
		
		/// <summary>
		/// Creates an "InvoiceAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create an Invoice object. Call this method once for each Invoice to be created. Use the IInvoiceAdd interface to access the InvoiceAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(61)]
		IInvoiceAdd AppendInvoiceAddRq();
		
		/// <summary>
		/// Creates a "SalesTaxCodeAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create a SalesTaxCode object. Call this method once for each SalesTaxCode to be created. Use the ISalesTaxCodeAdd interface to access the SalesTaxCodeAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(63)]
		ISalesTaxCodeAdd AppendSalesTaxCodeAddRq();
		
		/// <summary>
		/// Creates an "EmployeeAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create an Employee object. Call this method once for each Employee to be created. Use the IEmployeeAdd interface to access the EmployeeAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(95)]
		IEmployeeAdd AppendEmployeeAddRq();
		
		/// <summary>
		/// Creates a "CustomerQueryRq" element that is appended to the request message. This element is an aggregate that contains a request to retrieve one or more Customer objects. The query criteria (optional) can be set using ICustomerQuery interface methods. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(110)]
		ICustomerQuery AppendCustomerQueryRq();
		
		/// <summary>
		/// Creates a "SalesReceiptAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create a SalesReceipt object. Call this method once for each SalesReceipt to be created. Use the ISalesReceiptAdd interface to access the SalesReceiptAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(118)]
		ISalesReceiptAdd AppendSalesReceiptAddRq();
		
		/// <summary>
		/// Creates a "CustomerAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create a Customer object. Call this method once for each Customer to be created. Use the ICustomerAdd interface to access the CustomerAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(162)]
		ICustomerAdd AppendCustomerAddRq();
		
		/// <summary>
		/// Creates an "ItemNonInventoryAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create an ItemNonInventory object. Call this method once for each ItemNonInventory to be created. Use the IItemNonInventoryAdd interface to access the ItemNonInventoryAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(171)]
		IItemNonInventoryAdd AppendItemNonInventoryAddRq();
		
		/// <summary>
		/// Creates an "ItemInventoryQueryRq" element that is appended to the request message. This element is an aggregate that contains a request to retrieve one or more ItemInventory objects. The query criteria (optional) can be set using IItemInventoryQuery interface methods. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(183)]
		IItemInventoryQuery AppendItemInventoryQueryRq();
		
		/// <summary>
		/// Creates a "HostQueryRq" element that is appended to the request message. This element is an aggregate that contains a request to retrieve host data about the connection between a QBXML application and QuickBooks. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(186)]
		IHostQuery AppendHostQueryRq();
		
		/// <summary>
		/// Creates an "ItemInventoryAddRq" element that is appended to the request message. This element is an aggregate that contains a request to create an ItemInventory object. Call this method once for each ItemInventory to be created. Use the IItemInventoryAdd interface to access the ItemInventoryAdd aggregate item settable parameters. You can call ClearRequests to clear the array before each type of request that will be appended. 
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.DispIdAttribute(195)]
		IItemInventoryAdd AppendItemInventoryAddRq();
	}
	
	/// <summary>
	/// The IMsgSetResponse interface supports: 
	///		* access to the response list
	///		
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("5CB57C4A-D5FE-4449-A5EA-D40B1DD5A3F5")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IMsgSetResponse
	{
		
		/// <summary>
		/// Retrieves the "ResponseList" element that is returned in the response message after a call to DoRequests. This element is an aggregate that contains the response messages, in the same order as requests were provided. You can get an individual request by its index, ranging from 0 to the number of responses returned. The ResponseDetailLevel on the request message will affect the amount of detail returned in the response list. 
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		IResponseList ResponseList
		{
			// Read this only after the request set has been sent and the response message parsed.
			// Entries come back in the same order the Append calls were made, so a caller that
			// appended a host query and then a customer query reads them at positions 0 and 1. If
			// the request set is rebuilt, keep the append order and the index reads in step.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows access to host data about the connection between a QBXML application and QuickBooks. It provides information about the application and application certificate used to create the connection. It also provides information about the QuickBooks company and country version, connection status and the QBWC.ini file.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65804-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IHostRet : IQBBase
	{
		
		/// <summary>
		/// Retrieves the "SupportedQBXMLVersion" element which enumerates (as list) all the qbXML version supported by QBWC.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		IBSTRList SupportedQBXMLVersionList
		{
			// Each list entry is a version string, so compare them as strings, not as numbers.
			// Build a request only with a version that appears in this list, because a newer
			// request set than the host supports can be rejected as a whole. An empty list leaves
			// no version to choose from.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows setting of the query parameters for the asynchronous ItemInventory Query method. You can retrieve one or more ItemInventory objects. IItemInventoryQuery is called an Aggregate interface. All objects that can be retrieved are "Query" aggregates.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65150-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IItemInventoryQuery : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "ORListQuery" element. This element is an OR aggregate element and contains a list of elements from which the result list is built. This list of elements enables you to provide alternatives when requesting specific records while ensuring that all requests are processed.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		IORListQuery ORListQuery
		{
			// The getter creates the OR aggregate on first access and returns the same one
			// afterwards, so merely reading it adds the element to the query. Pick only one branch
			// inside it, because an OR aggregate carries a single alternative. Leaving it
			// untouched keeps the query without that filter.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows setting of the add parameters for the asynchronous ItemNonInventory Add method. You can create new ItemNonInventory objects. IItemNonInventoryAdd is called an Aggregate interface. All objects that can be created are "Add" aggregates.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65808-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IItemNonInventoryAdd : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "Name" element. This required field must be unique among all names of non-inventory part items in the QuickBooks company.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		IQBStringType Name
		{
			// The name must be unique among non-inventory items in the company file, so a second
			// add with a name that already exists fails in that response entry rather than
			// updating the existing item. Check for the item first, or be ready to handle that
			// failure, when the same club item can be sent twice.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "IsActive" element. Indicates if this item is to be active.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		IQBBoolType IsActive
		{
			// If this element is never set, it is omitted from the request and the host applies
			// its own default. Set it to false only to create the item already inactive. This
			// getter does not change an item that already exists.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "SalesTaxCodeRef" element. This element is an aggregate that references the sales tax code of the item.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		IQBBaseRef SalesTaxCodeRef
		{
			// Only a reference is sent here, so the sales tax code must already exist in the
			// company file under the given name or ID. If several requests are appended to one
			// set, the tax code add has to come before the item that points to it.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "ORSalesPurchase" element. This element is an add OR aggregate and contains the SalesOrPurchase element which allows it to be inserted into an add aggregate.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		IORSalesPurchase ORSalesPurchase
		{
			// This branch chooses between the sales-only and the sales-and-purchase forms of the
			// item. Fill in exactly one of them, because touching both getters creates both
			// elements and the add request no longer fits the single-choice aggregate.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows choosing how a received payment is applied to open transactions.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65199-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IORApplyPayment : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "IsAutoApply" element. Indicates if the payment is to be applied automatically.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		IQBBoolType IsAutoApply
		{
			// Setting this to true lets the host spread the payment over open transactions, so the
			// application does not list them itself. This is one side of an OR aggregate, so it
			// must not be combined with explicit applied-to lines in the same payment.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows selecting the customers that a Customer query returns.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65114-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IORCustomerListQuery : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "FullNameList" element. This element is a list of full names that identifies a record that is to be returned in a query response. There can be up to 1000 (inclusive) occurrences of this element.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		IBSTRList FullNameList
		{
			// The list accepts between one and 1000 full names, counted inclusively. A longer
			// list, such as 1500 members, has to be split across two queries, for example one of
			// 1000 names and one of 500. Each name has to match the full name stored in the host,
			// including any parent prefix, or that customer is simply missing from the results.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows setting of an invoice line within an Invoice add aggregate.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65166-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IORInvoiceLineAdd : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "InvoiceLineAdd" element. This element is an sales OR aggregate and contains the InvoiceLineAdd element which allows it to be inserted into an sales aggregate.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		IInvoiceLineAdd InvoiceLineAdd
		{
			// Reading this getter picks the plain line branch of the OR element, so a grouped line
			// must not also be set on the same wrapper. Each invoice line needs its own wrapper
			// appended on the invoice add, and the lines keep the order in which they were
			// appended.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
	}
	
	/// <summary>
	/// This interface allows setting of the address of an employee.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("26C65751-B559-4231-8EF8-20106712DEDA")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IEmployeeAddress : IQBBase
	{
		
		/// <summary>
		/// Retrieves or creates the "Addr1" element. First address field of the employee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		IQBStringType Addr1
		{
			// All address fields are created on first access and sent only if they are set. Values
			// longer than the host's field limit can be refused instead of being cut short, so
			// trim long club data before assigning it.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "Addr2" element. Second address field of the employee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		IQBStringType Addr2
		{
			// This second line is optional. Leave it unread when the source address has only one
			// line, because creating the element and giving it an empty value still sends it.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "City" element. City of the employee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		IQBStringType City
		{
			// The city field is independent of the other address fields; no part of the address
			// makes another one required on this interface.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "State" element. State of the employee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		IQBStringType State
		{
			// This is sent as free text, so any short state code or full state name passes through
			// unchanged. The host does not map one form to the other here.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(9)]
			get;
		}
		
		/// <summary>
		/// Retrieves or creates the "PostalCode" element. Postal code of the employee.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		IQBStringType PostalCode
		{
			// The postal code is a string, so leading zeros are kept as written, for example
			// 02134. Converting it through a number first would drop those zeros.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(10)]
			get;
		}
	}
}

#pragma warning restore 1591

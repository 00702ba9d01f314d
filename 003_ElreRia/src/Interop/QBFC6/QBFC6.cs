/*
 * Declares local COM interop definitions for the QBFC6 library: enums for open-mode,
 * error-handling, connection-type and gender options, and interfaces for request attributes,
 * customer queries and results, and string lists. The TypeIdentifier attributes mark each type for
 * type equivalence, so these declarations match the library's own types by scope and identifier
 * rather than by assembly. Calls on the interfaces go through COM to the backing object,
 * identified by each Guid and DispId.
 */
namespace Interop.QBFC6 {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// None of the four enums sets explicit values, so members take 0, 1, 2 and so on in
    /// declaration order; reordering them changes the numbers passed across COM.
    /// </summary>
    [TypeIdentifier("59e77b12-a887-4973-8778-b74d5c6fcca6", "Interop.QBFC6.ENOpenMode")]
    public enum ENOpenMode {
        
        omSingleUser,
        
        omMultiUser,
        
        omDontCare,
    }
    
    [TypeIdentifier("59e77b12-a887-4973-8778-b74d5c6fcca6", "Interop.QBFC6.ENRqOnError")]
    public enum ENRqOnError {
        
        roeStop,
        
        roeContinue,
        
        roeRollback,
    }
    
    [TypeIdentifier("59e77b12-a887-4973-8778-b74d5c6fcca6", "Interop.QBFC6.ENConnectionType")]
    public enum ENConnectionType {
        
        ctUnknown,
        
        ctLocalQBD,
        
        ctRemoteQBD,
        
        ctLocalQBDLaunchUI,
        
        ctRemoteQBOE,
    }
    
    [TypeIdentifier("59e77b12-a887-4973-8778-b74d5c6fcca6", "Interop.QBFC6.ENGender")]
    public enum ENGender {
        
        gMale,
        
        gFemale,
    }

    /// <summary>
    /// The getter and setter share DispId 2, so reading and writing the property use one dispatch
    /// id, with the setter's value marshalled as an input parameter.
    /// </summary>
    [Guid("07AEE142-92F5-4DE6-9D85-327587A0A7B8")]
    [TypeIdentifier]
    [ComImport()]
    public interface IAttributesRqSet {
        [DispId(2)]
        ENRqOnError OnError {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
    }
    
    [Guid("26C65705-B559-4231-8EF8-20106712DEDA")]
    [TypeIdentifier]
    [ComImport()]
    public interface ICustomerRet : IQBBase {
        [DispId(41)]
        IQBStringType AccountNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("26C65115-B559-4231-8EF8-20106712DEDA")]
    [TypeIdentifier]
    [ComImport()]
    public interface ICustomerQuery : IQBBase {
        [DispId(7)]
        IORCustomerListQuery ORCustomerListQuery {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Strings cross the COM boundary as BSTRs in both Add and GetAt.
    /// </summary>
    [Guid("3C7EE75F-4A75-408D-837C-BAFB5E50933D")]
    [TypeIdentifier]
    [ComImport()]
    public interface IBSTRList : IQBBase {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Add([MarshalAs(UnmanagedType.BStr)] string addValue);

        [DispId(5)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAt(int index);
    }

    /// <summary>
    /// Count and GetAt together let callers walk the returned customer records, each coming back as
    /// an interface reference.
    /// </summary>
    [Guid("26C65966-B559-4231-8EF8-20106712DEDA")]
    [TypeIdentifier]
    [ComImport()]
    public interface ICustomerRetList : IQBBase {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomerRet GetAt(int index);

        [DispId(5)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
    }
}

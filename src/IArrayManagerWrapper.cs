using System.Collections.Generic;
using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArrayManager class
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    ///<DefineConfig val="MacSubsystem/ArrayManager" />
    public interface IArrayManagerWrapper<T>
    {
        /// <summary>
        /// Obtain an ArraySegment<typeparamref name="T"/> that defines a slice of arrayed memory.  
        /// </summary>
        /// <param name="maxLength">Max allowable length of the slice of memory.  Users provide any length less than or
        ///     equal to the <paramref name="maxLength"/>.  The Manager enables or disables each segment during
        ///     the allocation process.  A segment can not be reduced in its defined length.  Communication channels with
        ///     a measurement should be preferred to watching for transitions in time.  For example, even if it is known 
        ///     generally how to predict a segment will be disabled in a particular process or if a measurement acquistion length
        ///     changes, it is given that any defined segment will be properly handled and disabled without corruption. 
        /// </param>
        /// <returns>A segment that satisfies the <paramref name="maxLength"/> requirement.</returns>
        ///<TemplateReplacement find="ArrayManager<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        ///<TemplateReplacement find="ArraySegmentEx<T>" replace="{$SegmentName}&lt;{$SegmentUnderlyingType}&gt;" />
        ///<TemplateReplacement find="T" replace="{$TemplateType}" />
        ///<PostSubstitution ObjRef="Parent.Item0x3c_Uid_x3e_k__BackingField" />
        ///<PreSubstitution ObjRef="Parent.Item0x3c_Uid_x3e_k__BackingField" HardValue="" />
        ArraySegmentEx<T> GetSegment(int maxLength);

        /// <summary>
        /// Obtain an IArraySegmentExWrapper<typeparamref name="T"/> that defines a slice of arrayed memory.  
        /// </summary>
        /// <param name="maxLength">Max allowable length of the slice of memory.  Users provide any length less than or
        ///     equal to the <paramref name="maxLength"/>.  The Manager enables or disables each segment during
        ///     the allocation process.  A segment can not be reduced in its defined length.  Communication channels with
        ///     a measurement should be preferred to watching for transitions in time.  For example, even if it is known 
        ///     generally how to predict a segment will be disabled in a particular process or if a measurement acquistion length
        ///     changes, it is given that any defined segment will be properly handled and disabled without corruption. 
        /// </param>
        /// <returns>A segment that satisfies the <paramref name="maxLength"/> requirement.</returns>
        ///<TemplateReplacement find="IArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        ///<TemplateReplacement find="ArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        ///<TemplateReplacement find="IArraySegmentExWrapper<T>" replace="{$SegmentName}&lt;{$SegmentUnderlyingType}&gt;" />
        ///<TemplateReplacement find="T" replace="{$TemplateType}" />
        ///<PostSubstitution ObjRef="Parent.Item0x3c_Uid_x3e_k__BackingField" />
        ///<PreSubstitution ObjRef="Parent.Item0x3c_Uid_x3e_k__BackingField" HardValue="" />
        IArraySegmentExWrapper<T> GetSegmentWrapper(int maxLength);

        /// <summary>
        /// Allocate Segment in all ArrayManager level
        /// </summary>
        /// <param name="segmentToAllocate">Segment we want to allocate, use existing one up to maxLength or allocate new one</param>
        /// <param name="maxLength">size of segment to allocate</param>
        ArraySegmentEx<T> AllocSegmentWrapper(ArraySegmentEx<T> segmentToAllocate, int maxLength);

        /// <summary>
        /// Allocate Segment in given ArrayManager Wrapper locally - used by new wrappers which are tied to the respective new Array Mangr
        /// </summary>
        /// <param name="segmentToAllocate">Segment we want to allocate, use existing one up to maxLength or allocate new one</param>
        /// <param name="maxLength">size of segment to allocate</param>
        /// <returns>allocated segment as an ISegmentEx</returns>
        IArraySegmentExWrapper<T> AllocSegment(ArraySegmentEx<T> segmentToAllocate, int maxLength);

        /// <summary>
        /// Get next wrapper
        /// </summary>
        /// <returns>wrapper</returns>
        ///<TemplateReplacement find="IArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        ///<TemplateReplacement find="ArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        IArrayManagerWrapper<T> GetArrayManager();

        /// <summary>
        /// Get the next lower wrapper and store locally
        /// </summary>
        /// <param name="minCapacityToReserve">minium capacity expected bu callers</param>
        /// <returns>wrapper</returns>
        ///<TemplateReplacement find="IArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        ///<TemplateReplacement find="ArrayManagerWrapper<T>" replace="{$WrapperName}&lt;{$WrapperUnderlyingType}&gt;" />
        IArrayManagerWrapper<T> GetArrayManager(int minCapacityToReserve);

        /// <summary>
        /// Reset count count and used for the segment pointed to by the specified starting index
        /// </summary>
        void Reset();

        /// <summary>
        /// Clear out the data in segment with start index
        /// </summary>
        /// <param name="segmentToClear">segment to clear</param>
        void ClearSegment(ArraySegmentEx<T> segmentToClear);

        /// <summary>
        /// Clear out the data in segment with start index
        /// </summary>
        /// <param name="segmentToClear">segment to clear</param>
        void ClearSegment(IArraySegmentExWrapper<T> segmentToClear);

        /// <summary>
        /// Clear out the data in ALL segments with start index
        /// </summary>
        void ClearSegments();

        /// <summary>
        /// Clear out the data in all the segmentsm (List/IList of arrays)
        /// </summary>
        /// <param name="segmentsToClear">List of segments</param>
        ///<TemplateReplacement find="List<ArraySegmentEx<T>>" replace="{$List&lt;AbstractArraySegment&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear);

        /// <summary>
        /// Clear out the data in all the segments m (List/IList of arrays)
        /// </summary>
        /// <param name="segmentsToClear">IList of segments</param>
        ///<TemplateReplacement find="IList<IArraySegmentExWrapper<T>>" replace="{$IList&lt;IArraySegmentExWrapper&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        void ClearSegments(IList<IArraySegmentExWrapper<T>> segmentsToClear);

        /// <summary>
        /// Clear out the data in all the segments m (List/IList of arrays)
        /// </summary>
        /// <param name="segmentsToClear">List of segments</param>
        /// <param name="clearMode">Mode dictating how clearing occurs.  Clear is every segment, Remove is all at index 1 or greater.</param>
        ///<TemplateReplacement find="List<ArraySegmentEx<T>>" replace="{$List&lt;AbstractArraySegment&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear, ArrayManager<T>.ClearSegmentsMode clearMode);

        /// <summary>
        /// Clear out the data in all the segments m (List/IList of arrays)
        /// </summary>
        /// <param name="segmentsToClear">IList of segments</param>
        /// <param name="clearMode">Mode dictating how clearing occurs.  Clear is every segment, Remove is all at index 1 or greater.</param>
        ///<TemplateReplacement find="IList<IArraySegmentExWrapper<T>>" replace="{$IList&lt;IArraySegmentExWrapper&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        void ClearSegments(IList<IArraySegmentExWrapper<T>> segmentsToClear, ArrayManager<T>.ClearSegmentsMode clearMode);

        /// <summary>
        /// Method to clear the data and return the segments to base memory manager
        /// </summary>
        void ClearData();

        /// <summary>
        /// User property
        /// </summary>
        object User { get; set; }

        #region Impl properties

        /// <summary>
        /// Number of segments
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Total length of all segments
        /// </summary>
        int TotalLength { get; }

        /// <summary>
        /// Offset in base array
        /// </summary>
        int Offset { get; }

        /// <summary>
        /// Used length of all segments
        /// </summary>
        int UsedLength { get; }

        /// <summary>
        /// Remaining length of all segments
        /// </summary>
        int RemainingLength { get; }

        /// <summary>
        /// stack with static method calls for ArrayManager wrapper
        /// </summary>
        string StackTrace { get; }

        /// <summary>
        /// unique IDentifier for this instance of ArrayManagerImpl
        /// </summary>
        long Uid { get; }

        /// <summary>
        /// unique identifier of parent that this instance of ArrayManagerImpl came from
        /// </summary>
        long ParentUid { get; }

        /// <summary>
        /// Segments within the segment are SegmentEx's, not wrappers
        /// </summary>
        ///<TemplateReplacement find="IList<ArraySegmentEx<T>>" replace="{$IList&lt;AbstractArraySegment&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        IList<ArraySegmentEx<T>> Segments { get; }

        /// <summary>
        /// All the wrapper segments corresponding to the ArryaSegmentExs in the Aray Manager Wrapper
        /// </summary>
        ///<TemplateReplacement find="IList<IArraySegmentExWrapper<T>>" replace="{$IList&lt;IArraySegmentExWrapper&lt;{$SegmentUnderlyingType}&gt;&gt;}" />
        ///<TemplateReplacement find="T" replace="{$SegmentUnderlyingType}" />
        IList<IArraySegmentExWrapper<T>> WrapperSegments { get; }

        #endregion Impl properties

    }

    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArraySegmentExWrapper class 
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    ///<DefineConfig val="MacSubsystem/ArraySegmentEx" />
    public interface IArraySegmentExWrapper<T> : IArraySegmentEx<T>, IList<T>
    {
        /// <summary>
        /// Copy from one array to another
        /// </summary>
        /// <param name="destinationArray">The array to copy data to</param>
        void CopyTo(T[] destinationArray);
        
        /// <summary>
        /// Copy from one array to another
        /// </summary>
        /// <param name="destinationArray">The array to copy data to</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        void CopyTo(T[] destinationArray, int sourceIndex, int destinationIndex, int length);
        
        /// <summary>
        /// Copy from one array to another
        /// </summary>
        /// <param name="destinationArray">The array to copy data to</param>
        /// <remarks> destinationArray must be same type as our segments arrays</remarks>
        ///<TemplateReplacement find="Array destinationArray" replace="{$MatchingArraySegment}&lt;{$MatchingType}&gt; destinationArray" />
        void CopyTo(System.Array destinationArray);

        /// <summary>
        /// Copy from another array to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray);

        /// <summary>
        /// Copy from another array to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int destinationIndex);

        /// <summary>
        /// Copy from another array to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length);

        /// <summary>
        /// Copy from another array to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        /// <param name="doResize">
        /// False means reserve will be called with destinationIndex+length as capacity
        /// True means reserve will be called with [0] as the input size
        /// This allows one to control whether the resize is additive or not
        /// </param>
        void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize);

        /// <summary>
        /// Copy from a SpannedArray to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray);

        /// <summary>
        /// Copy from a SpannedArray to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int destinationIndex);

        /// <summary>
        /// Copy from a SpannedArray to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length);

        /// <summary>
        /// Copy from a SpannedArray to this array
        /// </summary>
        /// <typeparam name="TSrc">type of data being copied</typeparam>
        /// <param name="sourceArray">The array containing the source data</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        /// <param name="doResize">
        /// False means reserve will be called with destinationIndex+length as capacity
        /// True means reserve will be called with [0] as the input size
        /// This allows one to control whether the resize is additive or not
        /// </param>
        void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize);

        /// <summary>
        /// Copy the data of this segment into a new array
        /// </summary>
        /// <returns>array holding the data</returns>
        T[] ToArray();

        /// <summary>
        /// ArrayManager the wrapped segment belongs to
        /// </summary>
        ArrayManager<T> Parent { get; }

        /// <summary>
        /// True to keep the wrapped segment alive
        /// </summary>
        bool KeepAlive { get; set; }

        /// <summary>
        /// unique identifier for this segment wrapper
        /// </summary>
        long Uid { get; }

        /// <summary>
        /// stack with static method calls for the segment wrapper
        /// </summary>
        string StackTrace { get; }

        /// <summary>
        /// Underlying standard array
        /// </summary>
        T[] StdArray { get; }

        /// <summary>
        /// The wrapped segment
        /// </summary>
        ArraySegmentEx<T> InnerObject { get; }

        /// <summary>
        /// Copy from this array to another wrapper
        /// </summary>
        /// <typeparam name="TDest">type of the destination data</typeparam>
        /// <param name="destinationArray">The array to copy data to</param>
        void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray);

        /// <summary>
        /// Copy from this array to another wrapper
        /// </summary>
        /// <typeparam name="TDest">type of the destination data</typeparam>
        /// <param name="destinationArray">The array to copy data to</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int destinationIndex);

        /// <summary>
        /// Copy from this array to another wrapper
        /// </summary>
        /// <typeparam name="TDest">type of the destination data</typeparam>
        /// <param name="destinationArray">The array to copy data to</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int sourceIndex, int destinationIndex, int length);

        /// <summary>
        /// Copy from this array to another wrapper
        /// </summary>
        /// <typeparam name="TDest">type of the destination data</typeparam>
        /// <param name="destinationArray">The array to copy data to</param>
        /// <param name="sourceIndex">The zero based index to start copying from</param>
        /// <param name="destinationIndex">The zero based index to start copying to</param>
        /// <param name="length">The number of points to copy</param>
        /// <param name="doResize">controls whether the resize of the destination is additive or not</param>
        void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize);
    }
}

/*
 * Exercises the array-memory classes: a provider that owns one float manager and one double
 * manager, observers that attach to it directly or through other observers, and wrappers over
 * managers and segments. Each test wires observers to the shared provider, raises the provider's
 * allocate or free event, and then checks which observers heard it, which managers they serve and
 * which segments remain. Allocate events are counted by a handler that CountingObserver adds, so a
 * count of zero shows that an observer was cut off from the provider. xUnit builds a fresh
 * instance for every test, so the managers, the provider and the counter start empty each time.
 */
using System;
using Agilent.Common.MemoryManager;
using Xunit;

namespace Agilent.SA.MAC.Tests
{
    public class ArrayMemoryTests
    {
        /// <summary>
        /// Both managers hold 100 elements, and the tests take segments of 4 to 30 elements from
        /// them, well inside that size.
        /// </summary>
        private readonly ArrayManager<float> m_floats = new ArrayManager<float>(100);
        private readonly ArrayManager<double> m_doubles = new ArrayManager<double>(100);
        /// <summary>
        /// The constructor installs the two managers into this provider, so every observer that
        /// reaches it should return these exact instances.
        /// </summary>
        private readonly ArrayManagerProvider m_provider = new ArrayManagerProvider();
        /// <summary>
        /// Counts the AllocateArraySegments events seen by observers built with CountingObserver.
        /// Observers built directly add nothing to it.
        /// </summary>
        private int m_allocations;

        public ArrayMemoryTests()
        {
            m_provider.SetArrayManager(m_floats, m_doubles);
        }

        /// <summary>
        /// Returns a new observer whose allocate event increments m_allocations. It has no parent
        /// until a test adds one.
        /// </summary>
        private ArrayManagerObserver CountingObserver()
        {
            ArrayManagerObserver observer = new ArrayManagerObserver();
            observer.AllocateArraySegments += (s, e) => m_allocations++;
            return observer;
        }

        [Fact]
        public void AnActiveProviderHandsItsMemoryToItsObservers()
        {
            // The observer is attached while the provider is still inactive, so nothing is counted
            // until the provider raises the event itself.
            ArrayManagerObserver observer = CountingObserver();
            observer.AddParentArrayManagerProvider(m_provider);
            m_provider.User = "spectrum";

            m_provider.RaiseAllocateArraySegmentsEvent(false);
            Assert.Equal(1, m_allocations);
            // A 10-element segment asked for 8 elements comes back as the same object, shrunk to
            // Count 8, rather than as a new allocation.
            ArraySegmentEx<float> segment = observer.GetArrayManager<float>().GetSegment(10);
            Assert.Same(segment, observer.AllocSegment(segment, 8));
            Assert.Equal(8, segment.Count);
            // User is set on the provider after the observer joined, and the test expects the
            // double manager to report it too.
            Assert.Equal("spectrum", m_doubles.User);
        }

        [Fact]
        public void AddingAnActiveProviderRaisesAllocateAndServesItsManagers()
        {
            // Here the provider is already active when the observer joins, so adding the parent
            // alone must raise the allocate event once and mark the observer Active.
            m_provider.RaiseAllocateArraySegmentsEvent(false);
            ArrayManagerObserver observer = CountingObserver();
            observer.AddParentArrayManagerProvider(m_provider);

            Assert.Equal(1, m_allocations);
            Assert.True(observer.Active);
            Assert.Same(m_floats, observer.GetArrayManager<float>());
            Assert.Same(m_doubles, observer.GetArrayManager<double>());
        }

        [Fact]
        public void AnInactiveProviderFreesTheSegmentsFromIndexOneOn()
        {
            ArrayManagerObserver observer = CountingObserver();
            observer.AddParentArrayManagerProvider(m_provider);
            m_provider.RaiseAllocateArraySegmentsEvent(false);
            ArraySegmentEx<float> first = m_floats.GetSegment(10);
            m_floats.GetSegment(10);
            m_floats.GetSegment(10);
            m_doubles.GetSegment(10);
            m_doubles.GetSegment(10);

            // Freeing leaves only the first segment in each manager: the float manager keeps
            // exactly the segment taken first, the double manager keeps one of its two, and the
            // observer turns inactive.
            m_provider.RaiseFreeSegmentMemory();
            Assert.False(observer.Active);
            Assert.Equal(new[] { first }, m_floats.Segments);
            Assert.Equal(1, m_doubles.Count);
        }

        [Fact]
        public void AChainOfObserversCarriesTheEventAndTheManagers()
        {
            // The middle observer has no counter, so the single counted event must be the one
            // passed on to the leaf through its observer parent.
            ArrayManagerObserver middle = new ArrayManagerObserver();
            ArrayManagerObserver leaf = CountingObserver();
            middle.AddParentArrayManagerProvider(m_provider);
            leaf.AddParentArrayManagerObserver(middle);

            m_provider.RaiseAllocateArraySegmentsEvent(false);
            Assert.Equal(1, m_allocations);
            Assert.Same(m_doubles, leaf.GetArrayManager<double>());
        }

        [Fact]
        public void RemovedParentsNoLongerReachTheObserver()
        {
            ArrayManagerObserver middle = new ArrayManagerObserver();
            middle.AddParentArrayManagerProvider(m_provider);
            ArrayManagerObserver fromProvider = CountingObserver();
            ArrayManagerObserver fromObserver = CountingObserver();
            fromProvider.AddParentArrayManagerProvider(m_provider);
            fromObserver.AddParentArrayManagerObserver(middle);

            // Each observer is removed through the method that matches how it was added.
            // Afterwards neither hears the event and neither serves a manager, so GetArrayManager
            // returns null.
            fromProvider.RemoveParentArrayManagerProvider(m_provider);
            fromObserver.RemoveParentArrayManagerObserver(middle);
            m_provider.RaiseAllocateArraySegmentsEvent(false);
            Assert.Equal(0, m_allocations);
            Assert.Null(fromProvider.GetArrayManager<float>());
            Assert.Null(fromObserver.GetArrayManager<float>());
        }

        [Fact]
        public void LocalManagersAndParentsExcludeEachOther()
        {
            ArrayManagerObserver withParent = new ArrayManagerObserver();
            withParent.AddParentArrayManagerProvider(m_provider);
            // An observer that already has a parent ignores a local manager and still returns the
            // provider's float manager.
            withParent.SetArrayManager(new ArrayManager<float>(10));
            Assert.Same(m_floats, withParent.GetArrayManager<float>());

            ArrayManagerObserver local = CountingObserver();
            ArrayManager<float> localFloats = new ArrayManager<float>(10);
            // This is the reverse order. With local managers for both element types in place,
            // adding the provider as a parent raises no event and the local float manager stays in
            // use.
            local.SetArrayManager(localFloats);
            local.SetArrayManager(new ArrayManager<double>(10));
            local.AddParentArrayManagerProvider(m_provider);
            m_provider.RaiseAllocateArraySegmentsEvent(false);
            Assert.Equal(0, m_allocations);
            Assert.Same(localFloats, local.GetArrayManager<float>());
        }

        [Fact]
        public void AllocSegmentReusesASegmentThatFitsAndTakesNewRoomOtherwise()
        {
            ArrayManagerObserver observer = new ArrayManagerObserver();
            observer.AddParentArrayManagerProvider(m_provider);
            ArraySegmentEx<double> segment = m_doubles.GetSegment(20);

            // 20 elements cover a request for 5, so the segment is reused. 20 do not cover 30, so
            // a new segment is taken and the old one is released, which leaves one segment and 30
            // used elements.
            Assert.Same(segment, observer.AllocSegment(segment, 5));
            ArraySegmentEx<double> larger = observer.AllocSegment(segment, 30);
            Assert.NotSame(segment, larger);
            Assert.Equal(new[] { larger }, m_doubles.Segments);
            Assert.Equal(30, m_doubles.UsedLength);
        }

        [Fact]
        public void DisposeUnhooksTheObserverFromItsParents()
        {
            ArrayManagerObserver observer = CountingObserver();
            observer.AddParentArrayManagerProvider(m_provider);
            // Dispose detaches the observer from the provider, so the later event is not counted,
            // and any further parent change throws ObjectDisposedException.
            observer.Dispose();

            m_provider.RaiseAllocateArraySegmentsEvent(false);
            Assert.Equal(0, m_allocations);
            Assert.Throws<ObjectDisposedException>(() => observer.AddParentArrayManagerProvider(m_provider));
        }

        [Fact]
        public void ManagerWrapperForwardsToItsManager()
        {
            ArrayManagerWrapper<float> wrapper = new ArrayManagerWrapper<float>(new ArrayManager<float>(64));
            IArraySegmentExWrapper<float> segment = wrapper.GetSegmentWrapper(8);
            IArrayManagerWrapper<float> child = wrapper.GetArrayManager(16);

            // This is the layout expected from a 64-element manager. An 8-element segment and a
            // 16-element child manager make Count 2, with 24 elements used and 40 remaining. The
            // child starts at offset 8, right after the first segment, and records the wrapper's
            // Uid as its parent.
            Assert.Equal(new[] { 2, 64, 24, 40 }, new[] { wrapper.Count, wrapper.TotalLength, wrapper.UsedLength, wrapper.RemainingLength });
            Assert.Equal(wrapper.Uid, child.ParentUid);
            Assert.Equal(8, child.Offset);
            Assert.Same(segment.InnerObject, wrapper.WrapperSegments[0].InnerObject);

            // Clearing the one segment leaves only the child, and clearing all segments returns
            // the full 64 elements.
            wrapper.ClearSegment(segment);
            Assert.Equal(1, wrapper.Count);
            wrapper.ClearSegments();
            Assert.Equal(64, wrapper.RemainingLength);
        }

        [Fact]
        public void SegmentWrapperCopiesAcrossElementTypes()
        {
            ArraySegmentExWrapper<float> floats = new ArraySegmentExWrapper<float>(m_floats.GetSegment(4));
            ArraySegmentExWrapper<double> doubles = new ArraySegmentExWrapper<double>(m_doubles.GetSegment(4));
            // CopyFrom converts the doubles to float. These halves are exact in float, so copying
            // back into the double segment gives the same numbers, with index 3 overwritten by 8.
            floats.CopyFrom(new double[] { 1.5, 2.5, 3.5, 4.5 });
            floats[3] = 8;

            floats.CopyTo(doubles);
            Assert.Equal(new[] { 1.5, 2.5, 3.5, 8.0 }, doubles.ToArray());
            // GetSubArray(1, 2) takes two elements starting at index 1.
            Assert.Equal(new[] { 2.5, 3.5 }, doubles.GetSubArray(1, 2).ToArray());
            bool containsEight = floats.Contains(8);
            Assert.True(containsEight);
            // Clear zeroes the elements but keeps the length of 4.
            floats.Clear();
            Assert.Equal(new float[4], floats.ToArray());
        }

        [Fact]
        public void SegmentWrapperDoesNotSupportListEditing()
        {
            // The wrapper has a fixed length: the list-editing members, IndexOf included, all
            // throw NotSupportedException.
            ArraySegmentExWrapper<float> floats = new ArraySegmentExWrapper<float>(m_floats.GetSegment(4));
            Assert.Throws<NotSupportedException>(() => floats.Add(1));
            Assert.Throws<NotSupportedException>(() => floats.Insert(0, 1));
            Assert.Throws<NotSupportedException>(() => floats.Remove(1));
            Assert.Throws<NotSupportedException>(() => floats.IndexOf(1));
        }
    }
}

/*
 * Checks event helpers of Selrodex.Core: UpdateController batching, SafeRaiseEvent on multicast
 * delegates, throttled event handlers and ThrottledDispatcher, WorldChangeHandler queues, and
 * ProgressInfo trees. Some facts depend on real time, waiting up to 2000 ms. The Throttled event
 * and m_MethodCalls are instance members, and xUnit makes a new instance per fact, so no fact sees
 * another's subscriptions or counts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Count is mutable, so a test can tell which arguments instance reaches the handler.
    /// </summary>
    public class CountArgs : EventArgs { public int Count; }

    /// <summary>Update controller, event raising, throttling, world-change queue and progress.</summary>
    public class EventTests
    {
        [Fact]
        public void UpdateControllerDeliversTheFirstRaiseOfEachNameAtTheEndOfTheBatch()
        {
            var controller = new UpdateController();
            var received = new List<string>();
            controller.SubscribeToEvent<string, CountArgs>("changed", (_s, _a) => received.Add(_s + _a.Count));

            controller.BeginUpdate();
            // Updates nest: the inner EndUpdate returns null and only the outer one returns the
            // batch whose RaiseEvents delivers.
            controller.BeginUpdate();
            // The first request for a name's arguments gives a new Uninitialized instance; the
            // next gives the same instance as Initialized.
            Assert.Equal(ArgumentsState.Uninitialized, controller.GetEventArguments("changed", out CountArgs args));
            args.Count = 7;
            Assert.Equal(ArgumentsState.Initialized, controller.GetEventArguments("changed", out CountArgs same));
            Assert.Same(args, same);
            controller.RaiseEvent("changed", "a", args);
            // Only the first raise of a name in a batch is delivered, so "b" is dropped and the
            // handler sees "a7".
            controller.RaiseEvent("changed", "b", new CountArgs());
            Assert.Null(controller.EndUpdate());
            Assert.Empty(received);
            controller.EndUpdate().RaiseEvents();
            Assert.Equal(new[] { "a7" }, received);

            // Outside a batch a raise is delivered at once, and EndUpdate without a matching
            // BeginUpdate throws.
            controller.RaiseEvent("changed", "c", new CountArgs());
            Assert.Equal(new[] { "a7", "c0" }, received);
            Assert.Throws<InvalidOperationException>(() => controller.EndUpdate());

            // A raise while paused is dropped rather than held for Resume, so the count stays at
            // 2.
            controller.Pause();
            controller.RaiseEvent("changed", "d", new CountArgs());
            controller.Resume();
            Assert.Equal(2, received.Count);
        }

        [Fact]
        public void SafeRaiseEventReachesEveryHandlerWhenOneThrows()
        {
            int calls = 0;
            // The first handler throws, yet the second still runs, giving 2 calls; a null delegate
            // is then raised without error.
            EventHandler<EventArgs> handler = (_s, _e) => { calls++; throw new InvalidOperationException(); };
            handler += (_s, _e) => calls++;
            handler.SafeRaiseEvent(this, EventArgs.Empty);
            Assert.Equal(2, calls);
            ((EventHandler<EventArgs>)null).SafeRaiseEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void SafeRaiseEventWithNoSenderReachesEveryHandlerWhenOneThrows()
        {
            int calls = 0;
            // With a null sender the throwing handler is skipped past and the second still counts
            // once.
            EventHandler handler = (_s, _e) => throw new InvalidOperationException();
            handler += (_s, _e) => calls++;
            handler.SafeRaiseEvent(null, EventArgs.Empty);
            Assert.Equal(1, calls);
        }

        /// <summary>
        /// The throttled handler reads its own event through a getter, so the delegate must live in
        /// a field.
        /// </summary>
        event ThrottledEventHandler<EventArgs> Throttled;

        [Fact]
        public void ThrottledEventRaisesAtOnceThenOnceMoreAfterThePeriod()
        {
            int calls = 0;
            var done = new ManualResetEventSlim();
            // Three quick raises give one call at once; the others fold into a single call after
            // the 200 ms period.
            Throttled += ThrottledEventHandlerFactory.Create(() => Throttled, TimeSpan.FromMilliseconds(200));
            Throttled += (_s, _e) => { if (++calls == 2) done.Set(); };

            Throttled.SafeRaiseEvent(this, EventArgs.Empty);
            Throttled.SafeRaiseEvent(this, EventArgs.Empty);
            Throttled.SafeRaiseEvent(this, EventArgs.Empty);
            Assert.Equal(1, calls);
            Assert.True(done.Wait(2000));
            // The extra 50 ms shows no third call follows.
            Thread.Sleep(50);
            Assert.Equal(2, calls);

            ThrottledEventHandler<EventArgs> plain = (_s, _e) => { };
            // A throttled delegate without a factory handler makes SafeRaiseEvent throw Exception.
            Assert.Throws<Exception>(() => plain.SafeRaiseEvent(this, EventArgs.Empty));
        }

        int m_MethodCalls;
        void CountMethodCall(object _sender, EventArgs _e) => m_MethodCalls++;

        [Fact]
        public void ThrottledEventReachesAMethodSubscriber()
        {
            ThrottledEventHandler<EventArgs> throttled = CountMethodCall;
            // A method subscribed before the throttle handler is still called immediately on the
            // first raise.
            throttled += ThrottledEventHandlerFactory.Create(() => throttled, TimeSpan.FromSeconds(1));
            throttled.SafeRaiseEvent(this, EventArgs.Empty);
            Assert.Equal(1, m_MethodCalls);
        }

        [Fact]
        public async Task ThrottledDispatcherKeepsDispatchingAfterAnActionThrows()
        {
            using (var dispatcher = new ThrottledDispatcher(TimeSpan.FromMilliseconds(50)))
            {
                // An exception thrown by the action reaches the awaiting caller, and the next
                // dispatch still completes with true.
                await Assert.ThrowsAsync<InvalidOperationException>(() => dispatcher.Dispatch(() => throw new InvalidOperationException()));
                Assert.True(await dispatcher.Dispatch(() => { }));
            }
        }

        [Fact]
        public async Task ThrottledDispatcherRunsOnlyTheLatestAction()
        {
            using (var dispatcher = new ThrottledDispatcher(TimeSpan.FromMilliseconds(100)))
            {
                var ran = new List<int>();
                Assert.True(await dispatcher.Dispatch(() => ran.Add(1)));
                // Dispatched while the period runs, the second action is replaced by the third:
                // its task gives false and only 1 and 3 run.
                var second = dispatcher.Dispatch(() => ran.Add(2));
                var third = dispatcher.Dispatch(() => ran.Add(3));
                Assert.True(await third);
                Assert.False(await second);
                Assert.Equal(new[] { 1, 3 }, ran);
            }
        }

        [Fact]
        public void WorldChangeHandlerHoldsActionsUntilTheWorldSettles()
        {
            // The combined provider reports changing while any source does, so queued actions wait
            // through the hand-over from first to second.
            var first = new SimpleIsWorldChangingProvider { IsWorldChanging = true };
            var second = new SimpleIsWorldChangingProvider();
            var ran = new List<string>();
            using (var combined = new CombinedIsWorldChangingProvider(first, second))
            using (var handler = new WorldChangeHandler("layout", "render") { IsWorldChangingProvider = combined })
            {
                handler.EnqueueUpdateAction(() => ran.Add("render old"), "render");
                // A second action under "render" replaces the first, so "render old" never runs.
                handler.EnqueueUpdateAction(() => ran.Add("render"), "render");
                handler.EnqueueUpdateAction(() => ran.Add("layout"), "layout");
                second.IsWorldChanging = true;
                first.IsWorldChanging = false;
                Assert.Empty(ran);
                second.IsWorldChanging = false;
                // Actions run in the order of the names given to the constructor, layout before
                // render, once nothing is changing.
                Assert.Equal(new[] { "layout", "render" }, ran);
                // An action with no name while the world is settled runs at once.
                handler.EnqueueUpdateAction(() => ran.Add("now"));
                Assert.Equal("now", ran[2]);
            }
        }

        [Fact]
        public void ProgressSumsTheTreeAndCancelsUpward()
        {
            var root = new ProgressInfo("scan") { TotalCount = 10, CurrentCount = 1 };
            var a = new ProgressInfo("a") { TotalCount = 5, CurrentCount = 2 };
            var b = new ProgressInfo("b") { TotalCount = 3 };
            root.AddSubProgress(a);
            root.AddSubProgress(b);
            // Recursive counts add the children: total 10 + 5 + 3 = 18, current 1 + 2 + 0 = 3.
            Assert.Equal(18, root.RecursiveTotalCount);
            Assert.Equal(3, root.RecursiveCurrentCount);

            int updated = 0, canceled = 0;
            root.Updated += _p => updated++;
            root.Canceled += _p => canceled++;
            // Renaming a child raises the root's Updated once.
            a.Name = "a2";
            Assert.Equal(1, updated);
            // The root turns Canceled, and raises Canceled once, only after every child is
            // canceled.
            a.State = ProgressState.Canceled;
            Assert.Equal(0, canceled);
            b.State = ProgressState.Canceled;
            Assert.Equal(ProgressState.Canceled, root.State);
            Assert.Equal(1, canceled);
            // An empty name throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new ProgressInfo(""));
        }
    }
}

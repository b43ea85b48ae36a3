/*
 * Tracks paging state for lists loaded in chunks, in one of two modes chosen at construction: page
 * numbers or item offsets. After each response, a caller reports it with the update method
 * matching its mode, then reads NextPageNumber or NextOffset for the next request.
 * CanRequestMoreItems says whether more items remain. Reset restores the initial state, and the
 * constructor calls it.
 */
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PagingModel
    {
        const int InitialPageNumber = 1;
        bool _usesPageNumber;

        public PagingModel(int pageSize, int defaultOffset = -1, bool usesPageNumber = false)
        {
            _DefaultOffset = defaultOffset;
            _usesPageNumber = usesPageNumber;
            PageSize = pageSize;
            Reset();
        }

        int CurrentOffset { get; set; }

        int CurrentPageNumber { get; set; }

        int CheckedItemCount { get; set; }

        int TotalClientSideItems { get; set; }

        public int PageSize { get; private set; }

        public int NextPageNumber { get; set; }

        public int NextOffset { get; set; }

        public int CurrentItemCount { get; set; }

        public int TotalItems { get; set; }

        bool _canRequestMore;
        int _totalItems;

        /// <summary>
        /// The state is valid only when the item count stored with the last update matches the
        /// count it was checked against, which is resultsCount or, when that is omitted, the item
        /// count itself.
        /// </summary>
        bool IsValid => this.CurrentItemCount == this.CheckedItemCount;
        public bool CanRequestMoreItems => _canRequestMore && IsValid;

        #region search-specific properties

        public string SortText { get; set; }
        public string FilterText { get; set; }

        #endregion

        private int _DefaultOffset = -1;

        /// <summary>
        /// Throws unless the model was built with usesPageNumber true. Example with pages of 20 and
        /// 45 total: the first call gives 20 &lt; 45, true, and NextPageNumber 2; the second gives
        /// 40 &lt; 45, true; the third gives 45 &lt; 45, false.
        /// </summary>
        public bool UpdatePageModel(int totalItems, int currentItemCount, int resultsCount = -1)
        {
            if (!_usesPageNumber)
            {
                throw new InvalidOperationException("Client is using PageOffset paging model,  IndexOffset requested");
            }

            this.Update(totalItems, currentItemCount, resultsCount);
            CurrentPageNumber = NextPageNumber;
            NextPageNumber++;

            return CanRequestMoreItems;
        }

        public bool UpdateOffsetModel(int totalItems, int currentItemCount, int offset = -1, int resultsCount = -1)
        {
            // Throws when the model was built for page numbers.
            if (_usesPageNumber)
            {
                throw new InvalidOperationException("Client is using IndexOffset paging model, PageOffset requested");
            }

            Update(totalItems, currentItemCount, resultsCount);
            // An offset of -1 keeps the previous CurrentOffset.
            CurrentOffset = offset == -1 ? CurrentOffset : offset;
            // With no positive total, the default offset is used; otherwise the next offset is the
            // current offset plus the items received, so offset 40 with 20 items gives 60.
            NextOffset = TotalItems <= 0 ? _DefaultOffset : CurrentOffset + CurrentItemCount;
            return CanRequestMoreItems;
        }

        void Update(int totalItems, int currentItemCount, int resultsCount)
        {
            this.TotalItems = totalItems;
            this.CurrentItemCount = currentItemCount;
            // Running total across all updates since Reset; this total, not the latest count,
            // decides whether more items remain.
            TotalClientSideItems += currentItemCount;
            CheckedItemCount = resultsCount == -1 ? currentItemCount : resultsCount;
            _canRequestMore = TotalClientSideItems < TotalItems;
        }

        /// <summary>
        /// Clears all counters and the search texts, and sets the next page back to 1 and the next
        /// offset back to the default.
        /// </summary>
        public void Reset()
        {
            _canRequestMore = false;
            NextPageNumber = InitialPageNumber;
            CurrentPageNumber = 0;
            CurrentOffset = 0;
            NextOffset = _DefaultOffset;
            TotalItems = 0;
            CheckedItemCount = 0;
            TotalClientSideItems = 0;
            SortText = null;
            FilterText = null;
        }

        /// <summary>
        /// Ignores its argument and changes no state.
        /// </summary>
        public void NoOpSetter(bool value)
        {
        }  
    }
}

using UnityEngine;
using UnityEngine.EventSystems;

namespace RENLAVO
{
    /// <summary>
    /// Paged scroll view: pages Page0, Page1, ... sit side by side under Viewport/Content, one
    /// page width apart, and Content is moved so that page mPageIndex第几页0起 shows. A drag moves
    /// the pages with the finger; letting go flips one page when the drag went further than a
    /// tenth of a page, else snaps back. All pages stay active.
    /// </summary>
    public class DDPageView : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        public int mPageIndex第几页0起 = 0;
        public int mPageCount页数 = 1;
        public float mPageWidth页宽 = 720f;

        /// <summary>
        /// Makes missing pages, lays the pages out and shows page mPageIndex第几页0起 (kept within
        /// 0 .. mPageCount页数 - 1).
        /// </summary>
        public void UpdatePageViewLayout修改了属性后更新外观()
        {
            mPageIndex第几页0起 = Mathf.Clamp(mPageIndex第几页0起, 0, Mathf.Max(0, mPageCount页数 - 1));
            for (int i = 0; i < mPageCount页数; i++)
            {
                Transform tPage = GetSubPage取子页(i);
                Vector3 tPagePosition = tPage.localPosition;
                tPagePosition.x = i * mPageWidth页宽;
                tPage.localPosition = tPagePosition;
            }
            mySetContentX(-mPageIndex第几页0起 * mPageWidth页宽);
        }

        /// <summary>
        /// Page aIndex (from 0), made if it is missing.
        /// </summary>
        public Transform GetSubPage取子页(int aIndex)
        {
            Transform tContent = myContent();
            Transform tPage = tContent.Find("Page" + aIndex);
            if (tPage == null)
            {
                tPage = new GameObject("Page" + aIndex).transform;
                tPage.SetParent(tContent, false);
            }
            return tPage;
        }

        public void OnDrag(PointerEventData eventData)
        {
            mySetContentX(myContent().localPosition.x + eventData.delta.x);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            float tMove = eventData.position.x - eventData.pressPosition.x;
            if (tMove < -mPageWidth页宽 / 10f)
            {
                mPageIndex第几页0起++;
            }
            else if (tMove > mPageWidth页宽 / 10f)
            {
                mPageIndex第几页0起--;
            }
            UpdatePageViewLayout修改了属性后更新外观();
        }

        Transform myContent()
        {
            return transform.Find("Viewport").Find("Content");
        }

        void mySetContentX(float aX)
        {
            Transform tContent = myContent();
            Vector3 tPosition = tContent.localPosition;
            tPosition.x = aX;
            tContent.localPosition = tPosition;
        }
    }
}

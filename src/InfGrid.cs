/*
 * Shows a long data set in an InfScrollView using a small, fixed pool of cell objects that are
 * rebound and moved as the view scrolls. InitData sizes the pool from the panel size through
 * Reposition and then creates the cells. setAdapter or UpdateAllCellData sizes the scroll bounds
 * from the adapter's item count and rebinds every visible cell. Each frame, Update compares the
 * scroll position on the moving axis with the last one, and when it has changed, Validate picks
 * one of four layout routines by direction and column count. Those routines map each item index to
 * a pool slot cyclically, call adapter.getView for items in range and park the rest off-screen.
 */
using UnityEngine;


public class InfGrid : UIWidgetContainer
{
	/// <summary>
	/// Factory for one cell; when passed to InitData it replaces cloning m_ItemPrefab for every
	/// pooled cell.
	/// </summary>
	public delegate GameObject Func();
	

	//预设 已经必须脚本
	public GameObject m_ItemPrefab;
	//可变宽高
	public int m_cellWidth;
	public int m_cellHeight;
	//最大的行 里面已经处理+2
 	private int m_maxLine;
	/// <summary>
	/// Cell pool filled row by row by CreateListItem, with length m_maxLine * m_Column; the layout
	/// routines reuse a slot for each data item by cycling through it.
	/// </summary>
	private  GameObject[] m_cellList;
	//滚动
	private InfScrollView m_ScrollView;
	//在不在屏幕内的Position
	private Vector3 defaultPos;

	/// <summary>
	/// Off-screen parking spot used by the horizontal layouts; the vertical ones park cells at
	/// defaultPos instead.
	/// </summary>
	private Vector3 OutPos;

	//在初始化的时候是否需要根据数据创建
	public bool m_InitCreateData = true;
	
	private InfDataAdapter adapter;
	
	/// <summary>
	/// Cells per row in a vertical grid or per column in a horizontal one; any value above 1
	/// selects the column layout routines.
	/// </summary>
	public int m_Column = 1;
	

	public void setAdapter(InfDataAdapter adapter)
	{
		// Rebinding right away sizes the bounds for the new item count; the rebind walks
		// m_cellList, so the pool must already exist.
		this.adapter = adapter;
		UpdateAllCellData();
	}

	public InfDataAdapter getAdapter()
	{
		return adapter;
	}

	/// <summary>
	/// Kept so UpdateAllCellData can rebuild the pool with the same factory.
	/// </summary>
	private Func create_fn;
	
	void Awake ()
	{
		// The grid must sit under an InfScrollView; without one, or with a movement other than
		// Horizontal or Vertical, Awake stops before any cells are created.
		m_ScrollView  = this.GetComponentInParent<InfScrollView> ();
		
		if (m_ScrollView == null) {
			Debug.LogError("m_ScrollView == null");
			return;	
		}
		
		if (m_ScrollView.movement != InfScrollView.Movement.Horizontal && m_ScrollView.movement != InfScrollView.Movement.Vertical) {
			Debug.LogError("Check... m_ScrollView.movement");
			return;	
		}
		
		// A zero cell width, or m_InitCreateData turned off, leaves the pool uncreated until
		// InitData is called by hand, and Update does nothing until then.
		if (m_cellWidth != 0 && m_InitCreateData) {
			InitData(null);	
		}


		OutPos = new Vector3(-1000000, 100000, 0);
	}
	

	
	//记录上个位置, 移动的时候才能刷新
	float lastPos = -1;
	void Update()
	{
		if (IsInit())
		{
			if(m_ScrollView == null)
			{
				return;
			}	

			if (m_ScrollView.movement == InfScrollView.Movement.Vertical)
			{
				// Only a change along the scrolling axis triggers a rebind, so an idle list costs
				// one comparison per frame; lastPos starting at -1 makes the first frame after
				// init refresh.
				if (m_ScrollView.transform.localPosition.y != lastPos)
				{
					Validate(false);
					lastPos = m_ScrollView.transform.localPosition.y;
				}

			}
			else
			{
				if (m_ScrollView.transform.localPosition.x != lastPos)
				{
					Validate(false);
					lastPos = m_ScrollView.transform.localPosition.x;
				}
			}
		}
	}
	

	
	//初始化
	public void InitData(Func function)
	{
		create_fn = function;

		// Reposition must run first because it sets m_maxLine, which sizes the pool.
		Reposition();
		if (m_Column > 1)
		{
			m_cellList = new GameObject[m_maxLine * m_Column];
		}else{
			m_cellList = new GameObject[m_maxLine];
		}
		CreateListItem();
	}

	public bool IsInit()
	{
		if ( m_cellList == null)
		{
			return false;
		}
		return true;
	}
	
	//设置UI参数
	void Reposition()
	{
		if (m_ScrollView.movement == InfScrollView.Movement.Vertical)
		{
			defaultPos = m_ScrollView.transform.localPosition;
			defaultPos.y -= 1.5f * m_cellHeight;

			defaultPos.x += 0.5f * m_cellWidth;
			
			float  vs = m_ScrollView.panel.height;
			// Two spare lines beyond the visible count let cells be rebound just outside the
			// viewport. Example: panel height 450 and cell height 100 give CeilToInt(4.5) + 2 = 7
			// lines.
			m_maxLine = Mathf.CeilToInt(vs / m_cellHeight) + 2;
		}
		else
		{
			defaultPos = m_ScrollView.transform.localPosition;
			defaultPos.x += 1.5f  * m_cellWidth;
			defaultPos.y -= m_cellHeight * 0.5f;
			// With no panel, m_maxLine keeps whatever value it had before.
			if (m_ScrollView.panel != null)
			{
				float  vs = m_ScrollView.panel.width;
				m_maxLine = Mathf.CeilToInt(vs / m_cellWidth) + 2;
			}

		}

	}

	//更新整体UI的滑动范围,但此时还是没有刷新界面
	void UpdateBounds(int count)
	{
		Vector3 offset = new Vector3();
		if (m_ScrollView.movement == InfScrollView.Movement.Vertical)
		{
			offset.x = - transform.localPosition.x;
			// The bounds box spans from the grid origin to count cells down (or right). Example:
			// grid at y 0 with 20 rows of height 100 gives a box from about y -2000 to 0, which
			// the scroll view then clamps to.
			offset.y = transform.localPosition.y - count * m_cellHeight;
			offset.z = transform.localPosition.z;
		}
		else
		{
			offset.x = transform.localPosition.x + count * m_cellWidth;
			offset.y = - transform.localPosition.y;
			offset.z = transform.localPosition.z;
		}
		
		Bounds bd = new Bounds(offset, Vector3.one);
		bd.Encapsulate(transform.localPosition);
		m_ScrollView.bounds = bd;
		m_ScrollView.UpdateScrollbars(true);
		m_ScrollView.RestrictWithinBounds(true);
	}

	//更新所有的格子的数据
	public void UpdateAllCellData()
	{
		if (adapter != null)
		{
			if (m_Column > 1)
			{
				// The row count is rounded up: 10 items in 3 columns give 3 full rows plus one for
				// the remainder, 4.
				int rows = adapter.getCount() / m_Column;
				if(adapter.getCount() % m_Column != 0) 
					++rows;
				
				UpdateBounds(rows);
			}else{
				UpdateBounds(adapter.getCount());
			}

			// Bounds are updated before the pool geometry is recomputed, and both are current
			// before every cell is rebound. A panel resized since InitData gets a new pool.
			int oldMaxLine = m_maxLine;
			Reposition();
			if (m_maxLine != oldMaxLine)
			{
				foreach (var item in m_cellList)
				{
					// Old cells are destroyed before InitData allocates a new array of the new
					// size.
					DestroyObject(item);
				}
				InitData(create_fn);
			}
			Validate(true);
		}
	}
	
	//刷新列表
	private void Validate(bool RefreshAll)
	{
		if (adapter != null)
		{
			if (m_ScrollView.movement == InfScrollView.Movement.Vertical)
			{
				if (m_Column > 1)
				{
					UpdateListVerColumn(RefreshAll);
				}else{
					UpdateListVer(RefreshAll);
				}
			}
			else
			{
				if (m_Column > 1)
				{
					UpdateListHorColumn(RefreshAll);
				}else{
					UpdateListHor(RefreshAll);
				}
			}
		}
	}
	
	private void UpdateListVer(bool RefreshAll)
	{
		//刷新所有
		if (RefreshAll)
		{
			//先隐藏全部的控件
			foreach (var item in m_cellList)
			{
				item.gameObject.SetActive(false);
			}
		}
		//滚动量
		var b = m_ScrollView.panel.cachedTransform.localPosition;
		// A negative offset, from pulling past the top, counts as no scroll.
		float  maxa = Mathf.Max(b.y, 0f);
		
		//i对应上滚动了几组
		int i = Mathf.FloorToInt(maxa / m_cellHeight);
		//最大改成当前的最大组数
		int m = Mathf.Min(adapter.getCount(), i + m_maxLine);

		//刷新方块数据,现在本次的最后一个格子是当前数据的最后一个
		GameObject gameObj;
		
		//这是 真正显示的起始位置(半个之前的数据,避免滚动不连贯的情况)
		int begi = i;
		
		// Near the end of the data the window starts one line earlier so the bottom lines stay
		// filled.
		if (i + m_maxLine >= adapter.getCount())
		{
			begi = i-1;
		}
		if (begi < 0)
		{
			begi = 0;
		}
		// Item sta always uses slot sta mod m_maxLine, so an item keeps the same cell while it
		// stays in the window. Example: height 100, panel y 350, 7 lines, 20 items: i is 3, m is
		// 10, and items 3..9 go to slots 3,4,5,6,0,1,2.
		int n = begi % m_maxLine;
		if (n >= m_maxLine)
			n = 0;
		for (int sta = begi; sta < begi + m_maxLine; sta++)
		{
			gameObj = m_cellList[n];
			//在展示范围就显示出来
			if (sta < m)
			{
				//刷新所有
				if (RefreshAll)
				{
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
					//设置显示出来
					gameObj.gameObject.SetActive(true);
				}
				else
				{
					// On a scroll pass the cell's active state is left as it is; only its data and
					// position change.
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
				}
			
				//设置显示位置  x向右为正方形  y向下为正方形 左上角起始
				gameObj.transform.localPosition = new Vector3((m_cellWidth / 2), (sta * -m_cellHeight - m_cellHeight/2), 0f);
			}
			else
			{
				//其他UI 就是显示在界面外--目的是为了不重新绘制 只是显示隐藏
				gameObj.transform.localPosition = defaultPos;
			}

			n++;
			
			if (n >= m_maxLine)
				n = 0;
		}


	}

	private void UpdateListVerColumn(bool RefreshAll)
	{
		//刷新所有
		if (RefreshAll)
		{
			//先隐藏全部的控件
			foreach (var item in m_cellList)
			{
				item.gameObject.SetActive(false);
			}
		}
		//滚动量
		var b = m_ScrollView.panel.cachedTransform.localPosition;
		// Subtracting half a cell delays the row change: with height 100, y 149 gives row 0 and y
		// 150 gives row 1.
		float  maxa = Mathf.Max(b.y - m_cellHeight /2, 0f);
		
		//i对应上滚动了几组
		int i = Mathf.FloorToInt(maxa / m_cellHeight);
		int count = adapter.getCount() / m_Column;
		if(adapter.getCount() % m_Column != 0)
			count++;
		//最大改成当前的最大组数
		int m = Mathf.Min(count, i + m_maxLine);
		//设置本次的偏移位置
		float rar = i * m_cellHeight;
		//一屏幕的起始位置
		float rai = - (m_maxLine * m_cellHeight + rar);
		
		
		//刷新方块数据,现在本次的最后一个格子是当前数据的最后一个
		GameObject gameObj;
		// The start slot is the first cell of row i mod m_maxLine, so item sta lands in slot sta
		// mod maxNum. Example: 7 lines, 3 columns, i 9: n = 2 * 3 = 6, which is 27 mod 21 for item
		// 27.
		int n = i % m_maxLine;
		if (n >= m_maxLine)
			n = 0;
		else {
			n *= m_Column;
		}

		//真正的刷新数据
		int maxNum = (m_maxLine) * m_Column;
		
		int sta = 0;
		
		//这是 真正显示的起始位置
		int horBegin = i;
		int maxc = adapter.getCount();
		
		// Unlike the single-column case, there is no one-row step back near the end; the window
		// always starts at row i.
		for (int hor = horBegin; hor < i + m_maxLine; hor++)
		{
			for (int ver = 0; ver < m_Column; ver++)
			{
				sta = hor * m_Column + ver;
				//现在还要控制:本次GameObject应该显示在界面的什么位置 要控制msta与m
				if ( sta < maxc)
				{
					
					// n advances only for items that exist, so a short last row leaves the
					// remaining slots untouched on this pass.
					gameObj = m_cellList[n];

					//在展示范围就显示出来
					if (hor < m)
					{
						//刷新所有
						if (RefreshAll)
						{
							//设置显示出来
							gameObj.gameObject.SetActive(true);
							if (adapter != null)
							{
								adapter.getView(gameObj, sta);
							}
						}
						else
						{
							//设置显示出来
							gameObj.gameObject.SetActive(true);
							// Both branches activate the cell, so in this layout cells scrolled
							// into view are shown on scroll passes too.
							if (adapter != null)
							{
								adapter.getView(gameObj, sta);
							}
						}
						if(gameObj.gameObject.activeSelf == false)
						{
							gameObj.gameObject.SetActive(true);
						}
						
						
						//设置显示位置  x向右为正方形  y向下为正方形 左上角起始
						Vector3 vec = gameObj.transform.localPosition;
						// m_cellWidth/2 and m_cellHeight/2 are integer divisions, so odd sizes
						// round down (101 gives 50).
						vec.x = ver * m_cellWidth + m_cellWidth/2;
						vec.y = (hor * -m_cellHeight - m_cellHeight/2);
						gameObj.transform.localPosition = vec;
					}
					else
					{
						//其他UI 就是显示在界面外--目的是为了不重新绘制 只是显示隐藏
						gameObj.transform.localPosition = defaultPos;
						if (sta >= rai)
						{
							gameObj.gameObject.SetActive(false);
						}
					}
					n++;
					if (n >= maxNum)
						n = 0;
				}
			}
		}
	}
	
	//当前界面本方方向滚动时刷新数据
	private void UpdateListHor(bool RefreshAll)
	{
		//刷新所有
		if (RefreshAll)
		{
			//先隐藏全部的控件
			foreach (var item in m_cellList)
			{
				item.gameObject.SetActive(false);
			}
		}
		//滚动量
		var b = m_ScrollView.panel.cachedTransform.localPosition;
		// Example: width 100 and panel x -250 give |-250 - 20| = 270, so i is 2.
		float  maxa = Mathf.Max(Mathf.Abs(b.x - m_cellWidth/5), 0f);
		
		//i对应滚动了几组
		int i = Mathf.FloorToInt(maxa / m_cellWidth);
		//最大改成当前的最大组数
		int m = Mathf.Min(adapter.getCount(), i + m_maxLine);

		//刷新方块数据,现在本次的最后一个格子是当前数据的最后一个
		GameObject gameObj;
		
		//这是 真正显示的起始位置--已经解决
		int horBegin = i;
		
		if (i + m_maxLine >= adapter.getCount())
		{
			// Same one-line step back near the end as UpdateListVer.
			horBegin = i - 1;
		}
		if (horBegin < 0)
		{
			horBegin = 0;
		}
		int n = horBegin % m_maxLine;
		if (n >= m_maxLine)
			n = 0;
		// When the scroll view sits more than one cell width to the right, the pass returns before
		// touching any cell.
		if (m_ScrollView.transform.localPosition.x > m_cellWidth)
		{
			return;
		}
		for (int sta = horBegin; sta < horBegin + m_maxLine; sta++)
		{
			gameObj = m_cellList[n];
			//在展示范围就显示出来
			if (sta < m)
			{
				//刷新所有
				if (RefreshAll)
				{
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
					//设置显示出来
					gameObj.gameObject.SetActive(true);
				}
				else
				{
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
				}
				//设置显示位置  x向右为正方形  y向下为正方形 左上角起始
				gameObj.transform.localPosition = new Vector3(sta * m_cellWidth+ m_cellWidth/2, -m_cellHeight/2, 0f); 
			}
			else
			{
				//其他UI 就是显示在界面外--目的是为了不重新绘制 只是显示隐藏
				gameObj.transform.localPosition = OutPos;
			}
			n++;
			if (n >= m_maxLine)
				n = 0;
		}
	}

	private void UpdateListHorColumn(bool RefreshAll)
	{
		//刷新所有
		if (RefreshAll)
		{
			//先隐藏全部的控件
			foreach (var item in m_cellList)
			{
				item.gameObject.SetActive(false);
			}
		}
		//滚动量
		var b = m_ScrollView.panel.cachedTransform.localPosition;
		float  maxa = Mathf.Max(Mathf.Abs(b.x - m_cellWidth/5), 0f);
		
		//i对应滚动了几组
		int i = (Mathf.FloorToInt(maxa / m_cellWidth) * m_Column);
		//最大改成当前的最大组数
		int m = Mathf.Min(adapter.getCount(), i + m_maxLine * m_Column);
		
		//刷新方块数据,现在本次的最后一个格子是当前数据的最后一个
		GameObject gameObj;
		int n = i % ( m_maxLine * m_Column);
		if (n >= m_maxLine * m_Column)
			n = 0;
		
		if (m_ScrollView.transform.localPosition.x > m_cellWidth)
		{
			return;
		}

		// The loop starts at item 0, not i, and runs to i plus one pool length, while slot n
		// cycles on from i mod the pool size.
		for (int sta = 0; sta < i + m_maxLine * m_Column; sta++)
		{
			gameObj = m_cellList[n];
			//在展示范围就显示出来
			if (sta < m)
			{
				//刷新所有
				if (RefreshAll)
				{
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
					//设置显示出来
					gameObj.gameObject.SetActive(true);
				}
				else
				{
					if (adapter != null)
					{
						adapter.getView(gameObj, sta);
					}
				}
					
				// Items fill a column first: column sta / m_Column, row sta % m_Column. Example: 3
				// per column and size 100 put item 7 in column 2, row 1, at (250, -150).
				if(sta % m_Column ==0)
					gameObj.transform.localPosition = new Vector3((sta/ m_Column) * m_cellWidth+ m_cellWidth/2, 
					                                              -m_cellHeight/2, 0f); 
				else
				{
					gameObj.transform.localPosition = new Vector3((sta / m_Column) * m_cellWidth + m_cellWidth /2, 
					                                              -m_cellHeight * (sta % m_Column) - m_cellHeight / 2, 0f); 
				}
			}
			else
			{
				//其他UI 就是显示在界面外--目的是为了不重新绘制 只是显示隐藏
				gameObj.transform.localPosition = OutPos;
			}
			n++;
			if (n >= m_maxLine * m_Column)
				n = 0;
		}

	}

	//创建列表的Item
	private void CreateListItem()
	{
		// Cells are stored row by row, at index i * m_Column + j, matching the slot arithmetic of
		// the column layouts.
		if (m_Column > 1)
		{
			//创建格子
			int index = 0;
			for(int i = 0; i < m_maxLine; ++i)
			{
				for(int j = 0; j < m_Column; ++j)
				{
					//创建GameObject预设
					GameObject gameObj = null;
					if (create_fn == null)
					{
						gameObj = Object.Instantiate(m_ItemPrefab) as GameObject;
					}
					else
					{
						gameObj = create_fn ();
					}
					//设置GameObject的父亲    
					gameObj.transform.parent = transform;
					//设置缩放
					gameObj.transform.localScale = Vector3.one;
					//设置起始位置
					gameObj.transform.localPosition = Vector3.zero;               
					//隐藏起来
					gameObj.SetActive(false);
					//重命名
					gameObj.name = string.Format("{0}: {1}x{2}", gameObj.name, j, i);
					// Every pooled cell gets an InfDragScrollView component added.
					gameObj.AddComponent<InfDragScrollView>();
					//加入数组
					m_cellList[index] = gameObj;
					++index;
				}
			}
		}else{
			for (int i = 0; i < m_maxLine; ++i)
			{
				//创建GameObject预设
				GameObject gameObj = null;
				if (create_fn == null)
				{
					gameObj = Object.Instantiate(m_ItemPrefab) as GameObject;
				}
				else
				{
					gameObj = create_fn ();
				}
				//设置GameObject的父亲    
				gameObj.transform.parent = transform;
				//设置缩放
				gameObj.transform.localScale = Vector3.one;
				//设置起始位置
				gameObj.transform.localPosition = Vector3.zero;               
				//隐藏起来
				gameObj.SetActive(false);
				//重命名
				gameObj.name = string.Format("{0}: {1}", gameObj.name, i);
				gameObj.AddComponent<InfDragScrollView>();
				//加入数组
				m_cellList[i] = gameObj;
			}
		}
	}
	
	/// <summary>
	/// Callback shape taking a cell and the data index it should show, the same pair
	/// adapter.getView receives.
	/// </summary>
	public delegate void OnGetView (GameObject gameObj,int position);//声明一个委托

}

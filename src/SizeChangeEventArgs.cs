using System;

namespace pelveRio {
	/// <summary>
	/// SizeChanged で渡されるイベント
	/// </summary>
	class SizeChangeEventArgs : EventArgs {
		// フィールド
		private int				dw;			// 幅の変化量
		private int				dh;			// 高さの変化量

		// プロパティ
		public int	DW{
			get {return dw;}
		}
		public int	DH{
			get {return dh;}
		}

		// コンストラクタ(プロパティだけでは初期化が出来ないのでコンストラクタを定義しました)
		public SizeChangeEventArgs (int _dw, int _dh) : base () {
			// Only this constructor assigns the deltas; both properties are read-only afterwards.
			dw	= _dw;
			dh	= _dh;
		}
	}	
}

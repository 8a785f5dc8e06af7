/*
 * A ProfessionalColorTable that takes its tool strip and tool strip panel gradient colours from
 * five editable fields. Each My* property appears in the property grid and backs one overridden
 * base colour. The overridden colour is hidden from the grid, so only the My* copy is edited. The
 * ShouldSerialize methods tell the designer to persist a colour only when it differs from
 * SystemColors.Control. As a colour table, it takes effect when handed to a
 * ToolStripProfessionalRenderer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CustomProfessionalRenderer : ProfessionalColorTable
	{
		private Color _myToolStripGradientBegin;

		private Color _myToolStripGradientMiddle;

		private Color _myToolStripGradientEnd;

		private Color _myToolStripPanelGradientBegin;

		private Color _myToolStripPanelGradientEnd;

		/// <summary>
		/// Defaults: the tool strip runs from AliceBlue to LightBlue to SteelBlue. Both panel ends
		/// stay SystemColors.Control, the stock control background.
		/// </summary>
		public CustomProfessionalRenderer()
			: base()
		{
			_myToolStripGradientBegin = Color.AliceBlue;

			_myToolStripGradientMiddle = Color.LightBlue;

			_myToolStripGradientEnd = Color.SteelBlue;

			_myToolStripPanelGradientBegin = SystemColors.Control;

			_myToolStripPanelGradientEnd = SystemColors.Control;
		}

		/// <summary>
		/// Follows the designer convention: it returns false (do not persist) only when the colour
		/// equals SystemColors.Control. With the AliceBlue default it returns true, so the default
		/// colour is written out.
		/// </summary>
		protected bool ShouldSerializeMyToolStripGradientBegin()
		{
			// Color's == also compares known-colour identity, so a colour with the same ARGB built
			// by Color.FromArgb counts as different and is persisted.
			if (_myToolStripGradientBegin == SystemColors.Control)
			{
				return false;			}
			else
			{
				return true;
			}
		}

		protected bool ShouldSerializeMyToolStripGradientMiddle()
		{
			if (_myToolStripGradientMiddle == SystemColors.Control)
			{
				return false;			}
			else
			{
				return true;
			}
		}

		protected bool ShouldSerializeMyToolStripGradientEnd()
		{
			if (_myToolStripGradientEnd == SystemColors.Control)
			{
				return false;			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// With the SystemColors.Control default this returns false, so an untouched panel colour
		/// is not persisted.
		/// </summary>
		protected bool ShouldSerializeMyToolStripPanelGradientBegin()
		{
			if (_myToolStripPanelGradientBegin == SystemColors.Control)
			{
				return false;			}
			else
			{
				return true;
			}
		}

		protected bool ShouldSerializeMyToolStripPanelGradientEnd()
		{
			if (_myToolStripPanelGradientEnd == SystemColors.Control)
			{
				return false;			}
			else
			{
				return true;
			}
		}

		[Browsable(true)]
		[Description("ToolStripのグラデーション開始色を取得・設定する")]
		[Category("Extend - 表示")]
		public Color MyToolStripGradientBegin
		{
			get
			{
				return this._myToolStripGradientBegin;
			}
			set
			{
				this._myToolStripGradientBegin = value;
			}
		}

		[Browsable(true)]
		[Description("ToolStripのグラデーション中間色を取得・設定する")]
		[Category("Extend - 表示")]
		public Color MyToolStripGradientMiddle
		{
			get
			{
				return this._myToolStripGradientMiddle;
			}
			set
			{
				this._myToolStripGradientMiddle = value;
			}
		}

		[Browsable(true)]
		[Description("ToolStripのグラデーション終了色を取得・設定する")]
		[Category("Extend - 表示")]
		public Color MyToolStripGradientEnd
		{
			get
			{
				return this._myToolStripGradientEnd;
			}
			set
			{
				this._myToolStripGradientEnd = value;
			}
		}

		[Browsable(true)]
		[Description("ToolStripPanelのグラデーション開始色を取得・設定する")]
		[Category("Extend - 表示")]
		public Color MyToolStripPanelGradientBegin
		{
			get
			{
				return this._myToolStripPanelGradientBegin;
			}
			set
			{
				this._myToolStripPanelGradientBegin = value;
			}
		}

		[Browsable(true)]
		[Description("ToolStripPanelのグラデーション終了色を取得・設定する")]
		[Category("Extend - 表示")]
		public Color MyToolStripPanelGradientEnd
		{
			get
			{
				return this._myToolStripPanelGradientEnd;
			}
			set
			{
				this._myToolStripPanelGradientEnd = value;
			}
		}

		[Browsable(false)]
		public override Color ToolStripGradientBegin
		{
			get
			{
				return this._myToolStripGradientBegin;
			}
		}

		[Browsable(false)]
		public override Color ToolStripGradientMiddle
		{
			get
			{
				return this._myToolStripGradientMiddle;
			}
		}

		[Browsable(false)]
		public override Color ToolStripGradientEnd
		{
			get
			{
				return this._myToolStripGradientEnd;
			}
		}

		[Browsable(false)]
		public override Color ToolStripPanelGradientBegin
		{
			get
			{
				return this._myToolStripPanelGradientBegin;
			}
		}

		[Browsable(false)]
		public override Color ToolStripPanelGradientEnd
		{
			get
			{
				return this._myToolStripPanelGradientEnd;
			}
		}
	}
}

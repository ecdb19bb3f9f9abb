/*
 * Holds one cross-promotion entry: a target url, an image url, a sprite the caller assigns, and an
 * availability flag that decides what a touch returns.
 */
using UnityEngine;
using System;

namespace AlbeTix.IxviRo.CrossPromotion
{
	public class CrossPromotionAd
	{
		private Sprite _image = null;
		private string _url = null;
		private string _imageUrl = null;
		private bool _available = false;

		public CrossPromotionAd (string url, string imageUrl)
		{
			_url = url;
			_imageUrl = imageUrl;
			_available = false;
		}

		public bool IsAvailable()
		{
			return _available;
		}

		/// <summary>
		/// Returns the url only while the entry is available, otherwise String.Empty, so callers
		/// should check for an empty string rather than null.
		/// </summary>
		public string OnTouched()
		{
			if(IsAvailable())
				return url;
			else
				return String.Empty;
		}

		public Sprite sprite 
		{
			get 
			{
				return _image;
			} 
			set 
			{
				_image = value;
			}
		}

		public string url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}
	}
}

/*
 * A wallet snapshot: Dibs, the current change balance as a decimal, plus the list of bound cards.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Model.protobuf
{
    public class CardAndDibModel
    {
        /// <summary>
        /// 构造
        /// </summary>
        public CardAndDibModel()
        {
            // Cards starts empty, so a wallet with no bound card has an empty list.
            Cards = new List<CardModel>();
        }


        /// <summary>
        /// 当前零钱
        /// </summary>
        public decimal Dibs { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public List<CardModel> Cards { get; set; }
    }
}

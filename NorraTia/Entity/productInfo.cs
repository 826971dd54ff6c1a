/*
 * Models a paged goods response: Goods carries code, message and errorMessage around one datas
 * page, whose list holds dataDetail records, each with its own list of MeasureUnits.
 */
using System.Collections.Generic;

namespace NorraTia.Entity
{
    public class Goods
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// This reference is null until it is set, so code that reads the goods list must check
        /// this page before walking data.data.
        /// </summary>
        public datas data { get; set; }
        public string errorMessage { get; set; }

    }
    public class datas
    {
        public int page { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public int pageCount { get; set; }
        public string order { get; set; }
        public List<dataDetail> data { get; set; }

    }
    public class dataDetail
    {
        public string goodsCode { get; set; }
        public string goodsName { get; set; }
        public string measureUnitRelationName { get; set; }
        public int measureUnitLevel { get; set; }
        public string measureUnitRelation { get; set; }
        public List<MeasureUnits> goodsMeasureUnits { get; set; }
        /// <summary>
        /// Class and brand details are flattened into underscore-joined property names rather than
        /// nested objects, with each name and its integer id side by side.
        /// </summary>
        public string goodsClass_ClassName { get; set; }
        public int goodsClass_Id { get; set; }
        public string goodsClass_Brands_BrandName { get; set; }
        public int goodsClass_Brands_Id { get; set; }
        public string gDescription { get; set; }
        public string gBarCode { get; set; }
        public string imgUrl { get; set; }
        public string gDesImage { get; set; }
        public int packSpecId { get; set; }
        public bool isDeleted { get; set; }
        public string updatedTime { get; set; }
        public int id { get; set; }

    }
    public class MeasureUnits
    {
        /// <summary>
        /// goodsId is an int like dataDetail.id, but nothing here checks that the two match.
        /// </summary>
        public int goodsId { get; set; }
        public string measureUnitLevelCode { get; set; }
        public string measureUnitRelationName { get; set; }
        public int id { get; set; }
        public string extendFields { get; set; }
    }
}

/*
 * Reads course data from the database for the screens: word groups by type, the words of one group
 * converted to WordItem, the picture or DigimonItem tied to a group, and one BookItem per creature
 * for the book grid. Every method is static and goes through DBUtil.Instance.getDb(); the
 * constructor holds no state.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionDao {
    public MissionDao() {
        
    }

    /// <summary>
    /// Reads one word group of a course: type 0 to 3 picks the table, and any other value returns
    /// an empty list. Rows are copied into WordItem so callers handle one type.
    /// </summary>
    public static List<WordItem> getWordListByGroup(int group,int type) {
        List<WordItem> wordList = new List<WordItem>();
        if(type == 0) {  //cet4
            List<WordItem> words = DBUtil.Instance.getDb().Query<WordItem>("select * from word_info where groups=?",group);
            wordList = getWordList(words);
        } else if(type == 1) {  //cet6
            List<WordItemCet6> words = DBUtil.Instance.getDb().Query<WordItemCet6>("select * from word_info_cet6 where groups=?",group);
            wordList = getWordListCet6(words);
        } else if(type == 2) {  //考研
            List<WordItemPosg> words = DBUtil.Instance.getDb().Query<WordItemPosg>("select * from word_info_grad where groups=?",group);
            wordList = getWordListGrad(words);
        } else if(type == 3) {   //GRE
            List<WordItemGRE> words = DBUtil.Instance.getDb().Query<WordItemGRE>("select * from word_info_gre where groups=?",group);
            wordList = getWordListGRE(words);
        }

        return wordList;
    }

    public static List<WordGroup> getMission(int type) {
        // Same query that getBookItems runs, returned without grouping.
        return DBUtil.Instance.getDb().Query<WordGroup>("select * from word_dm where type=?",type);
    }

    /// <summary>
    /// Mutates ori: appends wrong, then four entries picked at random from the growing list, so ori
    /// ends five longer and may repeat words, wrong included. With 10 words, the first pick is from
    /// indexes 0 to 10 and the last from 0 to 13, since Random.Range excludes its upper int bound.
    /// </summary>
    public static void getWordExtend(List<WordItem> ori,WordItem wrong) {
        ori.Add(wrong);
        for(int i = 0;i < 4;i++) {
            int ran = Random.Range(0,ori.Count);
            ori.Add(ori[ran]);
        }
    }

    public static string getBookByGroup(int grpId) {
        // Looks up the group by groupid, then the DigimonItem by the group's dgid, and returns
        // only its picture; getDigimonByGroup does the same lookups and returns the whole item.
        WordGroup group = DBUtil.Instance.getDb().Find<WordGroup>(v => v.groupid.Equals(grpId));
        DigimonItem digimon = DBUtil.Instance.getDb().Find<DigimonItem>(group.dgid);
        return digimon.pic;
    }
    public static DigimonItem getDigimonByGroup(int grpId) {
        WordGroup group = DBUtil.Instance.getDb().Find<WordGroup>(v => v.groupid.Equals(grpId));
        DigimonItem digimon = DBUtil.Instance.getDb().Find<DigimonItem>(group.dgid);
        return digimon;
    }
    public static List<BookItem> getBookItems(int type) {
        // Same rows as getMission; the grouping below relies on rows with one dgid being adjacent.
        List<WordGroup> missions = DBUtil.Instance.getDb().Query<WordGroup>("select * from word_dm where type=?",type);
        List<BookItem> bookItems = new List<BookItem>();

        // tmpId holds the dgid of the current run and tmpItem the BookItem made for it.
        int tmpId = 0;
        BookItem tmpItem = new BookItem();
        for(int i=0;i<missions.Count;i++)
        {
            // A new dgid starts a new BookItem, so a dgid that reappears after another one yields
            // a second item.
            if(tmpId != missions[i].dgid)
            {
                tmpId = missions[i].dgid;
                BookItem bi = new BookItem();
                bi.dgid = missions[i].dgid;
                tmpItem = bi;

                // The first row of a run decides the initial isShow; only a shown item loads its
                // picture and name.
                if(missions[i].star == 3) 
                {
                    bi.isShow = true;
                    DigimonItem digimon = DBUtil.Instance.getDb().Find<DigimonItem>(missions[i].dgid);                    
                    bi.img = digimon.pic;
                    bi.cn = digimon.cn;
                } else 
                {
                    bi.isShow = false;
                }
                bookItems.Add(bi);
            }
            else
            {
                if(tmpItem != null)
                {
                    // Any later row of the run below three stars hides the item, so isShow stays
                    // true only if every row has star 3. Example: rows (dgid 5, star 3), (5, 2),
                    // (7, 3) give two items, 5 hidden though its img and cn were filled, 7 shown.
                    if(missions[i].star != 3)
                    {
                        tmpItem.isShow = false;
                    }
                }
            }
        }
        return bookItems;
    }

    private static List<WordItem> getWordListCet6(List<WordItemCet6> words) {
        // Copies the thirteen shared fields from each row into a new WordItem; the other
        // converters below do the same for their row types.
        List<WordItem> wordList = new List<WordItem>();
        foreach(WordItemCet6 wci in words) {
            WordItem wi = new WordItem();
            wi.audio1 = wci.audio1;
            wi.audio2 = wci.audio2;
            wi.def = wci.def;
            wi.dgid = wci.dgid;
            wi.error = wci.error;
            wi.errorcount = wci.errorcount;
            wi.groups = wci.groups;
            wi.id = wci.id;
            wi.pron1 = wci.pron1;
            wi.pron2 = wci.pron2;
            wi.remember = wci.remember;
            wi.star = wci.star;
            wi.word = wci.word;
            wordList.Add(wi);
        }
        return wordList;
    }

    private static List<WordItem> getWordListGrad(List<WordItemPosg> words) {
        List<WordItem> wordList = new List<WordItem>();
        foreach(WordItemPosg wci in words) {
            WordItem wi = new WordItem();
            wi.audio1 = wci.audio1;
            wi.audio2 = wci.audio2;
            wi.def = wci.def;
            wi.dgid = wci.dgid;
            wi.error = wci.error;
            wi.errorcount = wci.errorcount;
            wi.groups = wci.groups;
            wi.id = wci.id;
            wi.pron1 = wci.pron1;
            wi.pron2 = wci.pron2;
            wi.remember = wci.remember;
            wi.star = wci.star;
            wi.word = wci.word;
            wordList.Add(wi);
        }
        return wordList;
    }

    private static List<WordItem> getWordListGRE(List<WordItemGRE> words) {
        // Same field copy for GRE rows; a field added to WordItem must be added to all four
        // converters.
        List<WordItem> wordList = new List<WordItem>();
        foreach(WordItemGRE wci in words) {
            WordItem wi = new WordItem();
            wi.audio1 = wci.audio1;
            wi.audio2 = wci.audio2;
            wi.def = wci.def;
            wi.dgid = wci.dgid;
            wi.error = wci.error;
            wi.errorcount = wci.errorcount;
            wi.groups = wci.groups;
            wi.id = wci.id;
            wi.pron1 = wci.pron1;
            wi.pron2 = wci.pron2;
            wi.remember = wci.remember;
            wi.star = wci.star;
            wi.word = wci.word;
            wordList.Add(wi);
        }
        return wordList;
    }

    private static List<WordItem> getWordList(List<WordItem> words) {
        // Even WordItem rows are copied into new objects, so the returned list shares no instances
        // with the query result.
        List<WordItem> wordList = new List<WordItem>();
        foreach(WordItem wci in words) {
            WordItem wi = new WordItem();
            wi.audio1 = wci.audio1;
            wi.audio2 = wci.audio2;
            wi.def = wci.def;
            wi.dgid = wci.dgid;
            wi.error = wci.error;
            wi.errorcount = wci.errorcount;
            wi.groups = wci.groups;
            wi.id = wci.id;
            wi.pron1 = wci.pron1;
            wi.pron2 = wci.pron2;
            wi.remember = wci.remember;
            wi.star = wci.star;
            wi.word = wci.word;
            wordList.Add(wi);
        }
        return wordList;
    }
}

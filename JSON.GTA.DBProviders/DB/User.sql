-- The template main database: sqlite3 User.db < User.sql
CREATE TABLE store_keywords (
    KEYWORDS_ID integer PRIMARY KEY,
    INPUT_KEYWORDS varchar(200)
);
CREATE TABLE STORE_K_RELATION (
    KEYWORDS_ID integer NOT NULL,
    SHOP_ID integer NOT NULL,
    K_RANKING_ID integer,
    PRIMARY KEY (KEYWORDS_ID, SHOP_ID)
);
CREATE TABLE STORE_KEYWORDS_RANKING (
    K_RANKING_ID integer PRIMARY KEY,
    SHOP_ID integer,
    PRODUCT_COUNT integer,
    KEYWORDS_ID integer,
    RANKING_DATE datetime
);
CREATE TABLE STORE_PRODUCTS (
    K_RANKING_ID integer,
    PRODUCT_TITLE varchar(500),
    PRODUCT_URL text,
    PRODUCT_ID integer,
    KEYWORDS_ORDER integer
);

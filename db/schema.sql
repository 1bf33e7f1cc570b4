-- The company database that the sales-return form reads, with a few demo rows.
create or replace function isnull(anycompatible, anycompatible) returns anycompatible
    language sql immutable as 'select coalesce($1, $2)';

create table icloca (brancode int, locacode varchar(10), locadesc varchar(50), iscancel int, inactive int,
    primary key (brancode, locacode));
create table icitems (itemcode varchar(15) primary key, itemdesc varchar(60), packsize numeric(10,2), pkngunit varchar(10),
    iscancel int, inactive int);
create table glaccts (brancode int, acctcode varchar(15), acctdesc varchar(60), address varchar(100), telno varchar(30),
    strno varchar(30), primary key (brancode, acctcode));
create table glmast (brancode int, vochtype varchar(5), vochno varchar(10), vochdate date, refno varchar(20), refdate date,
    corrcode varchar(15), cartcode varchar(15), cartamnt numeric(12,2), footer1 varchar(80), footer2 varchar(80),
    footer3 varchar(80), footer4 varchar(80), footer5 varchar(80), iscancel int, primary key (brancode, vochtype, vochno));
create table ictran (brancode int, vochtype varchar(5), vochno varchar(10), tranno int, locacode varchar(10),
    itemcode varchar(15), qty numeric(12,2), rate numeric(12,2), amount numeric(12,2), discpct numeric(6,2),
    discamnt numeric(12,2), staxpct numeric(6,2), staxamnt numeric(12,2), netamnt numeric(12,2), iscancel int,
    primary key (brancode, vochtype, vochno, tranno));

insert into icloca values (1, 'L01', 'Main Store', null, null), (1, 'L02', 'Shop Floor', 0, 0),
    (1, 'L03', 'Old Godown', 0, 1), (1, 'L04', 'Closed Store', 1, 0), (2, 'L09', 'Branch 2 Store', null, null);
insert into icitems values ('I001', 'Soap 100g', 12, 'CTN', null, null), ('I002', 'Shampoo 200ml', 24, 'CTN', 0, 0),
    ('I003', 'Toothpaste 150g', 36, 'CTN', 0, 0), ('I004', 'Washing Powder 1kg', 10, 'BAG', 0, 1);
insert into glaccts values (1, 'C001', 'Ali Traders', '5 Anarkali Bazar, Lahore', '042-7654321', 'ST-778899'),
    (1, 'S001', 'Usman Salesperson', null, '0300-1112223', null);
insert into glmast values (1, 'SRT', '0001', '2026-12-01', 'R-15', '2026-11-30', 'C001', 'S001', 150,
    'Goods received in good condition.', 'Checked by store keeper.', null, null, 'Thank you.', null);
insert into ictran values (1, 'SRT', '0001', 1, 'L01', 'I001', 10, 120, 1200, 5, 60, 17, 193.80, 1333.80, null),
    (1, 'SRT', '0001', 2, 'L02', 'I002', 5, 250, 1250, 0, 0, 17, 212.50, 1462.50, null);
